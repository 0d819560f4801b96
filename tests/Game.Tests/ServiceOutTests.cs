/*
 * Tests the service-end dialog and the refund dialog. The refund data comes from the test server
 * through RefundService, and Show is used as the callback. Cells flattens each item cell into
 * "name: amount" so that the free and paid lists can be compared as strings.
 */
using System.Linq;
using System.Text.Json.Nodes;
using DataModel;
using UnityEngine;
using Xunit;

public class ServiceOutTests
{
    public ServiceOutTests()
    {
        TestGame.Boot();
    }

    private static ServiceOutRefundDialog ShowRefund()
    {
        // Show is passed as the callback, so the dialog opens once the refund info arrives; the
        // half-second run lets it reach the top.
        Model.Instance.D.RefundService.RequestRefundInfo(ServiceOutRefundDialog.Show);
        TestGame.Run(0.5f);
        return (ServiceOutRefundDialog)UISceneManager.Instance.Top;
    }

    private static string Text(Component parent, string name)
    {
        return parent.transform.FindChild(name).GetComponent<UILabel>().text;
    }

    private static string[] Cells(ServiceOutRefundDialog dialog, string root)
    {
        return dialog.transform.FindChild(root).GetComponentsInChildren<ServiceOutItemCell>().Select(cell => Text(cell, "nameLabel") + ": " + Text(cell, "amountLabel")).ToArray();
    }

    [Fact]
    public void TheServiceEndDialogOpensAndTheBackKeyDoesNotCloseIt()
    {
        ServiceOutDialog.Show();
        TestGame.Run(0.5f);
        // Back is pressed, yet the service-end dialog is still on top.
        UISceneManager.Instance.BackKey();
        TestGame.Run(0.5f);
        Assert.IsType<ServiceOutDialog>(UISceneManager.Instance.Top);
    }

    [Fact]
    public void TheRefundDialogListsBothBalancesAndItsButtonOpensTheRefundPage()
    {
        ServiceOutRefundDialog dialog = ShowRefund();
        Assert.Equal("me (ID: 1)", Text(dialog, "playerIdNameLabel"));
        Assert.Equal(new[] { "Gems: Balance: 10000", "Goblets: 20 goblets" }, Cells(dialog, "freeItemRoot"));
        Assert.Equal(new[] { "Gems: Balance: 2000", "Goblets: 30 goblets" }, Cells(dialog, "paidItemRoot"));
        Assert.False(dialog.transform.FindChild("noFreeItem").gameObject.activeSelf || dialog.transform.FindChild("noPaidItem").gameObject.activeSelf);
        UIRect cell = dialog.transform.FindChild("paidItemRoot").GetComponentsInChildren<ServiceOutItemCell>()[0].GetComponentInChildren<UIRect>();
        // Paid item cells are expected to be anchored on the right to the paid root at full width
        // and to have no top anchor target.
        Assert.Equal((dialog.transform.FindChild("paidItemRoot"), 1f, null), (cell.rightAnchor.target, cell.rightAnchor.relative, cell.topAnchor.target));
        dialog.OnRefundClick();
        // The refund page address carries the app name and a URL-encoded token.
        Assert.Equal("http://localhost:8080/refund?app=Game+Client&token=t0k3n%2B%2F%3D%26", Browser.LastOpened);
    }

    [Fact]
    public void WithNoPurchasedBalanceTheRefundButtonShowsANoticeWhoseOkReopensTheDialog()
    {
        // Setting every purchased amount to 0 moves the whole balance into the free list: 10000 +
        // 2000 = 12000 gems and 20 + 30 = 50 goblets.
        foreach (JsonNode holding in GameServer.State["refund"]["possession"].AsArray())
        {
            holding["purchased"] = 0;
        }
        ServiceOutRefundDialog dialog = ShowRefund();
        Assert.Equal(new[] { "Gems: Balance: 12000", "Goblets: 50 goblets" }, Cells(dialog, "freeItemRoot"));
        Assert.Empty(Cells(dialog, "paidItemRoot"));
        Assert.True(dialog.transform.FindChild("noPaidItem").gameObject.activeSelf);
        dialog.OnRefundClick();
        TestGame.Run(0.5f);
        // With nothing purchased, the refund button shows a notice instead of opening a page. OK
        // on it brings the refund dialog back on top of the opening screens.
        Assert.Equal("You have no purchased balance to refund.", UISceneManager.Instance.Top.GetComponentsInChildren<UILabel>()[0].text);
        ((UICommonDialog)UISceneManager.Instance.Top).OnButtonClick(0);
        TestGame.Run(0.5f);
        Assert.Equal(new[] { "OpeningTop", "Joga", "ServiceOutRefundDialog" }, UISceneManager.Instance.Screens.Select(screen => screen.Name));
        Assert.Equal(2, Cells((ServiceOutRefundDialog)UISceneManager.Instance.Top, "freeItemRoot").Length);
    }
}
