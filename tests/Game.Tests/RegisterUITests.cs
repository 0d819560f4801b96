/*
 * Tests the name registration screen reached after the battle tutorial. Enter goes through select,
 * set value and deselect the way a user would. It waits half a second and returns the message of
 * any dialog that opened, or null. Each test checks what that does to the input, the confirm
 * button, the prompt and the stored name.
 */
using DataModel;
using UnityEngine;
using Xunit;

public class RegisterUITests
{
    private readonly RegisterUI screen;

    private readonly UIInputAOE input;

    private readonly UIButtonAOE confirm;

    public RegisterUITests()
    {
        // Booting at BattleTutorialEnd leaves the registration screen on top, so it can be cast
        // here.
        TestGame.Boot(TutorialModel.ProgressEnum.BattleTutorialEnd);
        this.screen = (RegisterUI)UISceneManager.Instance.Top;
        this.input = this.screen.GetComponentInChildren<UIInputAOE>();
        this.confirm = this.screen.GetComponentInChildren<UIButtonAOE>();
    }

    private string Prompt
    {
        get { return this.screen.transform.FindChild("promptLabel").GetComponent<UILabel>().text; }
    }

    private string Enter(string name)
    {
        this.screen.OnSelectInputText();
        this.input.value = name;
        this.screen.OnDeselectInputText();
        TestGame.Run(0.5f);
        UICommonDialog dialog = UISceneManager.Instance.Top as UICommonDialog;
        // The first label of a common dialog holds its message; null means no dialog opened.
        return dialog == null ? null : dialog.GetComponentsInChildren<UILabel>()[0].text;
    }

    [Fact]
    public void SetupThenAnEmptyNameTurnsConfirmOffAndResetsThePrompt()
    {
        GameObject editIcon = this.screen.transform.FindChild("editIcon").gameObject;
        Assert.NotNull(this.screen.GetComponentInChildren<UITextureBackground>().mainTexture);
        Assert.False(this.confirm.isEnabled || this.confirm.bright);
        Assert.Equal("Enter your name.", Prompt);
        Enter("Alice");
        Assert.False(editIcon.activeSelf);
        // A name made only of whitespace opens no dialog. It clears the input, turns confirm off,
        // restores the first prompt and shows the edit icon again.
        Assert.Null(Enter(" \n "));
        Assert.Equal("", this.input.value);
        Assert.False(this.confirm.isEnabled || this.confirm.bright);
        Assert.Equal("Enter your name.", Prompt);
        Assert.True(editIcon.activeSelf);
    }

    [Fact]
    public void BannedWordShowsADialogWhoseOkPutsBackTheLastAcceptedName()
    {
        Enter("Alice");
        // The word check ignores case and the input is trimmed. OK on the dialog restores the last
        // accepted name, Alice, and returns to the registration screen.
        Assert.Equal("The name contains a word that cannot be used: stupid", Enter(" Stupid Bob "));
        Assert.Equal("Stupid Bob", this.input.value);
        ((UICommonDialog)UISceneManager.Instance.Top).OnButtonClick(0);
        Assert.Equal("Alice", this.input.value);
        Assert.Same(this.screen, UISceneManager.Instance.Top);
    }

    [Fact]
    public void NameLongerThanTheLabelIsCutAfterAWarning()
    {
        // After the warning the name is cut to the ten characters that fit, and confirm stays
        // enabled.
        Assert.StartsWith("The name is too long", Enter("Maximilian the Great"));
        Assert.Equal("Maximilian", this.input.value);
        Assert.True(this.confirm.isEnabled && this.confirm.bright);
    }

    [Fact]
    public void ValidNameIsStoredAndOpensTheCivilizationScreen()
    {
        Assert.Null(Enter("Alice"));
        Assert.True(this.confirm.isEnabled && this.confirm.bright);
        Assert.Equal("Tap Confirm to register this name.", Prompt);
        // Confirming stores the name and opens civilization selection with the Startup trigger.
        // Back returns to registration, and the title music has been posted only once.
        this.screen.OnConfirmClicked();
        TestGame.Run(0.5f);
        Assert.Equal("Alice", Model.Instance.PreDataModel.Name);
        CivilizationSelectScreen civilization = Assert.IsType<CivilizationSelectScreen>(UISceneManager.Instance.Top);
        Assert.Equal(CivilizationUIHelper.Trigger.Startup, civilization.Trigger);
        UISceneManager.Instance.BackKey();
        TestGame.Run(0.5f);
        Assert.Same(this.screen, UISceneManager.Instance.Top);
        Assert.Single(SoundEngine.Posted, name => name == "Play_BGM_TITLE");
    }
}
