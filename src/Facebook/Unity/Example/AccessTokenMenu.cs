/*
 * Draws a button that asks the SDK to refresh the current access token and reports the outcome
 * through HandleResult.
 */
namespace Facebook.Unity.Example
{
    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Refresh Access Token"))
            {
                FB.Mobile.RefreshCurrentAccessToken(this.HandleResult);
            }
        }
    }
}
