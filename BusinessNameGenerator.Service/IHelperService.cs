/*
 * Platform helpers for app version and connectivity, opening the store or mail, clipboard copying,
 * and choosing readable text colors.
 */
using System.Drawing;
using BusinessNameGenerator.Model.Common;

namespace BusinessNameGenerator.Service
{
    public interface IHelperService
    {
        string VersionName { get; }

        bool IsConnected { get; }

        void ShowMarket();

        void SendMail(string email, string subject);

        bool CopyText(string text);

        ColorModel GetBackgroundAndTextColor();

        Color GetTextColor(Color backgroundColor);
    }
}
