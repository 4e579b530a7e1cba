/*
 * Full description of a rendered name: primary and secondary segment lists, text sizes, spacing,
 * alignment and a solid or gradient background. Setter methods apply one style property either to
 * a single segment or to every segment of the chosen line. Other models read
 * PrimaryTextData.First() for tint, so the primary list is normally non-empty.
 */
using System.Collections.Generic;
using System.Drawing;

namespace BusinessNameGenerator.Model
{
    public class ValueModel
    {
        /// <summary>
        /// The first segment sets the tint color in the result, favorite and font models.
        /// </summary>
        public List<ValueDataModel> PrimaryTextData { get; set; }
        public List<ValueDataModel> SecondaryTextData { get; set; }
        /// <summary>
        /// Both sizes start from the shared default in SettingsService.
        /// </summary>
        public float PrimaryTextSize { get; set; } = SettingsService.DefaultTextSize;
        public float SecondaryTextSize { get; set; } = SettingsService.DefaultTextSize;
        public int LineSpacing { get; set; } = 50;
        /// <summary>
        /// Starts at 0 and is used with BackgroundColors when BackgroundType is Gradient.
        /// </summary>
        public int GradientDirection { get; set; }
        public List<Color> BackgroundColors { get; set; }
        public Color BackgroundColor { get; set; }
        public BackgroundType BackgroundType { get; set; }
        /// <summary>
        /// Both alignments start at 2.
        /// </summary>
        public int PrimaryTextAlignment { get; set; } = 2;
        public int SecondaryTextAlignment { get; set; } = 2;

        /// <summary>
        /// Stores the caller's list itself, so later changes to that list show up here and the
        /// other way round.
        /// </summary>
        public ValueModel(List<ValueDataModel> data, Color backgroundColor)
        {
            PrimaryTextData = data;
            SecondaryTextData = new List<ValueDataModel>();
            BackgroundColor = backgroundColor;
        }
        /// <summary>
        /// Wraps a single segment in a new one-item primary list.
        /// </summary>
        public ValueModel(ValueDataModel dataModel, Color backgroundColor)
        {
            PrimaryTextData = new List<ValueDataModel>() { dataModel };
            SecondaryTextData = new List<ValueDataModel>();
            BackgroundColor = backgroundColor;
        }

        /// <summary>
        /// Starts with both lists empty, so a setter with index -1 does nothing until segments are
        /// added.
        /// </summary>
        public ValueModel(Color backgroundColor)
        {
            PrimaryTextData = new List<ValueDataModel>();
            SecondaryTextData = new List<ValueDataModel>();
            BackgroundColor = backgroundColor;
        }

        /// <summary>
        /// Leaves both lists null, so every setter throws until they are assigned.
        /// </summary>
        public ValueModel()
        {
        }

        #region Setters
        /// <summary>
        /// Index -1 applies the font to every segment of the chosen line. Any other index targets
        /// one segment and throws when out of range. For example, index 1 on ["Blue","Fox"] changes
        /// only "Fox".
        /// </summary>
        public void SetFont(bool isPrimaryValue, Font font, int index = -1)
        {
            if (isPrimaryValue)
            {
                if (index != -1)
                {
                    PrimaryTextData[index].Font = font;
                }
                else
                {
                    PrimaryTextData.ForEach(x => x.Font = font);
                }
            }
            else
            {
                if (index != -1)
                {
                    SecondaryTextData[index].Font = font;
                }
                else
                {
                    SecondaryTextData.ForEach(x => x.Font = font);
                }
            }
        }

        /// <summary>
        /// Same pattern as SetFont: -1 means every segment of the line, any other index means one
        /// segment.
        /// </summary>
        public void SetShadowSize(bool isPrimaryValue, float size, int index = -1)
        {
            if (isPrimaryValue)
            {
                if (index != -1)
                {
                    PrimaryTextData[index].ShadowSize = size;
                }
                else
                {
                    PrimaryTextData.ForEach(x => x.ShadowSize = size);
                }
            }
            else
            {
                if (index != -1)
                {
                    SecondaryTextData[index].ShadowSize = size;
                }
                else
                {
                    SecondaryTextData.ForEach(x => x.ShadowSize = size);
                }
            }
        }

        /// <summary>
        /// Same -1-for-all rule. The offset is stored as given, with no range check.
        /// </summary>
        public void SetShadowX(bool isPrimaryValue, float size, int index = -1)
        {
            if (isPrimaryValue)
            {
                if (index != -1)
                {
                    PrimaryTextData[index].ShadowX = size;
                }
                else
                {
                    PrimaryTextData.ForEach(x => x.ShadowX = size);
                }
            }
            else
            {
                if (index != -1)
                {
                    SecondaryTextData[index].ShadowX = size;
                }
                else
                {
                    SecondaryTextData.ForEach(x => x.ShadowX = size);
                }
            }
        }

        /// <summary>
        /// Same -1-for-all rule, for the vertical offset.
        /// </summary>
        public void SetShadowY(bool isPrimaryValue, float size, int index = -1)
        {
            if (isPrimaryValue)
            {
                if (index != -1)
                {
                    PrimaryTextData[index].ShadowY = size;
                }
                else
                {
                    PrimaryTextData.ForEach(x => x.ShadowY = size);
                }
            }
            else
            {
                if (index != -1)
                {
                    SecondaryTextData[index].ShadowY = size;
                }
                else
                {
                    SecondaryTextData.ForEach(x => x.ShadowY = size);
                }
            }
        }

        /// <summary>
        /// Same -1-for-all rule, for shadow color.
        /// </summary>
        public void SetShadowColor(bool isPrimaryValue, Color color, int index = -1)
        {
            if (isPrimaryValue)
            {
                if (index != -1)
                {
                    PrimaryTextData[index].ShadowColor = color;
                }
                else
                {
                    PrimaryTextData.ForEach(x => x.ShadowColor = color);
                }
            }
            else
            {
                if (index != -1)
                {
                    SecondaryTextData[index].ShadowColor = color;
                }
                else
                {
                    SecondaryTextData.ForEach(x => x.ShadowColor = color);
                }
            }
        }

        /// <summary>
        /// Only toggles the flag. The stored size, offset and color stay as they are.
        /// </summary>
        public void SetIsShadow(bool isPrimaryValue, bool isShadow, int index = -1)
        {
            if (isPrimaryValue)
            {
                if (index != -1)
                {
                    PrimaryTextData[index].IsShadow = isShadow;
                }
                else
                {
                    PrimaryTextData.ForEach(x => x.IsShadow = isShadow);
                }
            }
            else
            {
                if (index != -1)
                {
                    SecondaryTextData[index].IsShadow = isShadow;
                }
                else
                {
                    SecondaryTextData.ForEach(x => x.IsShadow = isShadow);
                }
            }
        }

        /// <summary>
        /// Same -1-for-all rule, for the italic flag.
        /// </summary>
        public void SetIsItalic(bool isPrimaryValue, bool isItalic, int index = -1)
        {
            if (isPrimaryValue)
            {
                if (index != -1)
                {
                    PrimaryTextData[index].IsItalic = isItalic;
                }
                else
                {
                    PrimaryTextData.ForEach(x => x.IsItalic = isItalic);
                }
            }
            else
            {
                if (index != -1)
                {
                    SecondaryTextData[index].IsItalic = isItalic;
                }
                else
                {
                    SecondaryTextData.ForEach(x => x.IsItalic = isItalic);
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this has no apply-to-all branch. Callers must pass a real
        /// index, since the default -1 throws.
        /// </summary>
        public void SetText(bool isPrimaryValue, string text, int index = -1)
        {
            if (isPrimaryValue)
            {
                PrimaryTextData[index].Text = text;
            }
            else
            {
                SecondaryTextData[index].Text = text;
            }
        }
        #endregion
    }

    /// <summary>
    /// Names which color a picker is editing.
    /// </summary>
    public enum ColorSelection
    {
        Background,
        GradientBackground,
        Text,
        Shadow
    }

    /// <summary>
    /// Solid uses BackgroundColor, and Gradient uses BackgroundColors with GradientDirection.
    /// </summary>
    public enum BackgroundType
    {
        Solid,
        Gradient
    }
}
