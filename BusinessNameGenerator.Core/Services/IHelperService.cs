/*
 * Declares device helpers for the app version name, connectivity, opening the market, composing
 * mail and copying text.
 */
namespace BusinessNameGenerator.Core.Services
{
    public interface IHelperService
    {
        string VersionName { get; }
        bool IsConnected { get;}

        void ShowMarket();

        void SendMail(string email, string subject);

        bool CopyText(string text);
    }
}
