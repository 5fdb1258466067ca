using Xunit;

public class WebNativeDialogTest
{
    [Fact]
    public void StringDialogHandsBackTheDefaultWithNoOverlay()
    {
        Assert.Equal("Player", WebNativeDialog.OpenNativeStringDialog("Name", "Player"));
        Assert.False(WebNativeDialog.IsOverlayDialogActive());
    }
}
