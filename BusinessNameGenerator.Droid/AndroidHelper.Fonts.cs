using Android.Content;
using Android.Widget;
using AndroidX.Core.Content.Resources;
using BusinessNameGenerator.Core;
using Resource = BusinessNameGenerator.Droid.Resource;

namespace BusinessNameGenerator.Droid
{
    /// <summary>
    /// The old font setter over Core fonts; nothing calls it and it stays out of the build.
    /// </summary>
    public partial class AndroidHelper
    {
        /// <summary>
        /// Every Core.Font member needs its own case and a bundled font resource of the same name.
        /// Any value without a case, including newly added enum members, silently renders in Bitter
        /// instead of failing.
        /// </summary>
        public static void SetFont(TextView textView, Font font, Context context)
        {
            // Bitter is the fallback for fonts that have no case below.
            var font1 = Resource.Font.Bitter;

            // The case labels and resource names must match exactly, including AlegreySC and
            // AlegreValoura. Renaming or removing a font resource stops this from compiling.
            switch (font)
            {
                // Regular, Bold, Italic and SC are separate resources, so weight and style come
                // from the file itself. The assigned Typeface carries no extra style.
                case Core.Font.AlegreyaRegular:
                    font1 = Resource.Font.AlegreyaRegular;
                    break;
                case Core.Font.AlegreyaBold:
                    font1 = Resource.Font.AlegreyaBold;
                    break;
                case Core.Font.AlegreySCRegular:
                    font1 = Resource.Font.AlegreySCRegular;
                    break;
                case Core.Font.AlegreySCBold:
                    font1 = Resource.Font.AlegreySCBold;
                    break;
                case Core.Font.AlegreValouraRegular:
                    font1 = Resource.Font.AlegreValouraRegular;
                    break;
                case Core.Font.AlegreValouraBold:
                    font1 = Resource.Font.AlegreValouraBold;
                    break;
                case Core.Font.AlegreValouraSCRegular:
                    font1 = Resource.Font.AlegreValouraSCRegular;
                    break;
                case Core.Font.AlegreValouraSCBold:
                    font1 = Resource.Font.AlegreValouraSCBold;
                    break;
                case Core.Font.AlfaSlabOne:
                    font1 = Resource.Font.AlfaSlabOne;
                    break;
                case Core.Font.Almendra:
                    font1 = Resource.Font.Almendra;
                    break;
                case Core.Font.AlmendraBold:
                    font1 = Resource.Font.AlmendraBold;
                    break;
                case Core.Font.AlmendraExtraBold:
                    font1 = Resource.Font.AlmendraExtraBold;
                    break;
                case Core.Font.AlmendraDisplay:
                    font1 = Resource.Font.AlmendraDisplay;
                    break;
                case Core.Font.AlmendraSC:
                    font1 = Resource.Font.AlmendraSC;
                    break;
                case Core.Font.AmaticSC:
                    font1 = Resource.Font.AmaticSC;
                    break;
                case Core.Font.AmaticSCBold:
                    font1 = Resource.Font.AmaticSCBold;
                    break;
                case Core.Font.Amethysta:
                    font1 = Resource.Font.Amethysta;
                    break;
                case Core.Font.AmiriBoldSlanted:
                    font1 = Resource.Font.AmiriBoldSlanted;
                    break;
                case Core.Font.AmiriRegularSlanted:
                    font1 = Resource.Font.AmiriRegularSlanted;
                    break;
                case Core.Font.Anaheim:
                    font1 = Resource.Font.Anaheim;
                    break;
                case Core.Font.AnonymousProBold:
                    font1 = Resource.Font.AnonymousProBold;
                    break;
                case Core.Font.AnonymousProBoldItalic:
                    font1 = Resource.Font.AnonymousProBoldItalic;
                    break;
                case Core.Font.AnonymousProItalic:
                    font1 = Resource.Font.AnonymousProItalic;
                    break;
                case Core.Font.ArefRuqaaRegular:
                    font1 = Resource.Font.ArefRuqaaRegular;
                    break;
                case Core.Font.ArefRuqaaBold:
                    font1 = Resource.Font.ArefRuqaaBold;
                    break;
                case Core.Font.AveriaLibre:
                    font1 = Resource.Font.AveriaLibre;
                    break;
                case Core.Font.AveriaLibreBold:
                    font1 = Resource.Font.AveriaLibreBold;
                    break;
                case Core.Font.AveriaLibreItalic:
                    font1 = Resource.Font.AveriaLibreItalic;
                    break;
                case Core.Font.AveriaSansLibre:
                    font1 = Resource.Font.AveriaSansLibre;
                    break;
                case Core.Font.AveriaSerifLibre:
                    font1 = Resource.Font.AveriaSerifLibre;
                    break;
                case Core.Font.Bangers:
                    font1 = Resource.Font.Bangers;
                    break;
                case Core.Font.BebasNeue:
                    font1 = Resource.Font.BebasNeue;
                    break;
                // Bitter has its own case even though it is the fallback, so changing the fallback
                // does not change how Bitter renders.
                case Core.Font.Bitter:
                    font1 = Resource.Font.Bitter;
                    break;
                case Core.Font.BitterBold:
                    font1 = Resource.Font.BitterBold;
                    break;
                case Core.Font.Cinzel:
                    font1 = Resource.Font.Cinzel;
                    break;
                case Core.Font.CinzelBold:
                    font1 = Resource.Font.CinzelBold;
                    break;
                case Core.Font.Comfortaa:
                    font1 = Resource.Font.Comfortaa;
                    break;
                case Core.Font.Courgette:
                    font1 = Resource.Font.Courgette;
                    break;
            }
            // ResourcesCompat.GetFont loads the typeface on the calling thread. Assigning Typeface
            // then touches the view, so this belongs on the UI thread.
            textView.Typeface = ResourcesCompat.GetFont(context, font1);
        }
    }
}
