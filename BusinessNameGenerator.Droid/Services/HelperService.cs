using Android.App;
using Android.Content;
using Android.Net;
using BusinessNameGenerator.Service;
using Microsoft.Maui.ApplicationModel;
using System.Drawing;
using ColorModel = BusinessNameGenerator.Model.Common.ColorModel;

namespace BusinessNameGenerator.Droid.Services
{
    /// <summary>
    /// Device services for the view models: version, connectivity, store and mail, clipboard, and
    /// the colours of generated names.
    /// </summary>
    public class HelperService : IHelperService
    {
        /// <summary>
        /// Backgrounds and text colours that names are drawn in.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.FromArgb(38, 38, 38), Color.White, Color.FromArgb(212, 190, 29), Color.FromArgb(25, 42, 86),
            Color.FromArgb(192, 57, 43), Color.FromArgb(39, 174, 96), Color.FromArgb(142, 68, 173), Color.FromArgb(241, 196, 15),
            Color.FromArgb(236, 240, 241), Color.FromArgb(230, 126, 34), Color.FromArgb(22, 160, 133), Color.FromArgb(52, 73, 94),
            Color.FromArgb(255, 118, 117), Color.FromArgb(9, 132, 227), Color.FromArgb(253, 203, 110), Color.Black
        };

        private readonly Random _random = new();

        /// <summary>
        /// Falls back to the application context when no activity is current.
        /// </summary>
        private static Context Context => Platform.CurrentActivity ?? Application.Context;

        public string VersionName => Context.PackageManager.GetPackageInfo(Context.PackageName, 0).VersionName;

        /// <summary>
        /// With no active network this gives false rather than throwing.
        /// </summary>
        public bool IsConnected => ((ConnectivityManager)Context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo?.IsConnected == true;

        public void ShowMarket()
        {
            // Where no app handles the market scheme, this throws ActivityNotFoundException to the
            // caller. The mailto intent below behaves the same way.
            Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + Context.PackageName)));
        }

        public void SendMail(string email, string subject)
        {
            Context.StartActivity(new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + email)).PutExtra(Intent.ExtraSubject, subject));
        }

        public bool CopyText(string text)
        {
            ((ClipboardManager)Context.GetSystemService(Context.ClipboardService)).PrimaryClip = ClipData.NewPlainText("name", text);
            // This always returns true. A failure surfaces as an exception, not as false.
            return true;
        }

        public ColorModel GetBackgroundAndTextColor()
        {
            // Any of the 16 colours can be the background, including white and black.
            var background = Palette[_random.Next(Palette.Length)];
            return new ColorModel(background, GetTextColor(background));
        }

        /// <summary>
        /// A colour of the palette that reads well on the background (contrast ratio at least 4.5).
        /// </summary>
        public Color GetTextColor(Color backgroundColor)
        {
            // The list is never empty. Any colour reaches a ratio of about 4.58 or more against
            // black or white, and both are in the palette. A background is never picked as its own
            // text colour, since that ratio is 1.
            var readable = Palette.Where(c => Contrast(c, backgroundColor) >= 4.5).ToList();
            return readable[_random.Next(readable.Count)];
        }

        private static double Contrast(Color a, Color b)
        {
            var la = Luminance(a);
            var lb = Luminance(b);
            // Ratios run from 1 for equal colours up to 21 for black on white: (1 + 0.05) / (0 +
            // 0.05).
            return (Math.Max(la, lb) + 0.05) / (Math.Min(la, lb) + 0.05);
        }

        private static double Luminance(Color color)
        {
            // Each channel is linearized first: 255 gives 1.0 and 0 gives 0. The weights sum to 1,
            // so white has luminance 1 and black has 0.
            static double Channel(byte c) => c / 255.0 <= 0.03928 ? c / 255.0 / 12.92 : Math.Pow((c / 255.0 + 0.055) / 1.055, 2.4);
            return 0.2126 * Channel(color.R) + 0.7152 * Channel(color.G) + 0.0722 * Channel(color.B);
        }
    }
}
