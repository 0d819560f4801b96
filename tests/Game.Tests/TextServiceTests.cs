using DataModel;
using DataModelImplements;
using Xunit;

public class TextServiceTests
{
    public TextServiceTests()
    {
        MasterDataLoader.Load();
    }

    [Theory]
    [InlineData(" \r\n Bob \n", "Bob", TextStatus.OK, null)]
    [InlineData(" A\n", "A", TextStatus.SHORT, null)]
    [InlineData("Big IDIOT", "Big IDIOT", TextStatus.NGWORD, "idiot")]
    public void NamingStatusTrimsThenChecksLengthAndBannedWords(string name, string finalText, TextStatus status, string ngWord)
    {
        ITextStatusResult result = new TextService().GetNamingStatus(name);
        Assert.Equal((finalText, status, ngWord), (result.FinalText, result.Status, result.IncludedNgWord));
    }
}
