/*
 * Immutable result of a name check: the trimmed text, its status and the first banned word found.
 * The banned word is null when the name contains none.
 */
namespace DataModelImplements
{
    using DataModel;

    public class TextStatusResult : ITextStatusResult
    {
        public TextStatusResult(string finalText, TextStatus status, string includedNgWord)
        {
            this.FinalText = finalText;
            this.Status = status;
            this.IncludedNgWord = includedNgWord;
        }

        public string FinalText { get; }

        public TextStatus Status { get; }

        public string IncludedNgWord { get; }
    }
}
