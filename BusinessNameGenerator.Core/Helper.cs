/*
 * Supplies colors from one fixed palette, either as a single random pick or as the whole palette
 * wrapped in ColorModel items for a picker. The palette and the random generator are static, so
 * every caller shares them for the life of the process. Both outputs keep the declared order of
 * the list, so a picker built from GetColors shows the colors in the order they appear here.
 */
using BusinessNameGenerator.Core.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BusinessNameGenerator.Core
{
    public class Helper
    {
        /// <summary>
        /// Created once for the class and reused by each GetRandomColor call.
        /// </summary>
        static Random random = new Random();
        /// <summary>
        /// Palette grouped in runs of shades per hue; every entry is opaque, because FromArgb with
        /// three arguments sets alpha to 255.
        /// </summary>
        static List<Color> colors = new List<Color>() {
        { Color.FromArgb(213,0,0) },
        { Color.FromArgb(255,23,68) },
        { Color.FromArgb(255,82,82) },
        { Color.FromArgb(255,138,128) },
        { Color.FromArgb(197,17,98) },
        { Color.FromArgb(245,0,87) },
        { Color.FromArgb(255,64,129) },
        { Color.FromArgb(255,128,171) },
        { Color.FromArgb(170,0,255) },
        { Color.FromArgb(213,0,249) },
        { Color.FromArgb(224,64,251) },
        { Color.FromArgb(234,128,252) },
        { Color.FromArgb(98,0,234) },
        { Color.FromArgb(101,31,255) },
        { Color.FromArgb(124,77,255) },
        { Color.FromArgb(179,136,255) },
        { Color.FromArgb(48,79,254) },
        { Color.FromArgb(61,90,254) },
        { Color.FromArgb(83,109,254) },
        { Color.FromArgb(140,158,255) },
        { Color.FromArgb(41,98,255) },
        { Color.FromArgb(41,121,255) },
        { Color.FromArgb(68,138,255) },
        { Color.FromArgb(130,177,255) },
        { Color.FromArgb(0,145,234) },
        { Color.FromArgb(0,176,255) },
        { Color.FromArgb(64,196,255) },
        { Color.FromArgb(128,216,255) },
        { Color.FromArgb(0,184,212) },
        { Color.FromArgb(0,229,255) },
        { Color.FromArgb(24,225,225) },
        { Color.FromArgb(132,255,255) },
        { Color.FromArgb(0,191,165) },
        { Color.FromArgb(29,233,182) },
        { Color.FromArgb(100,255,218) },
        { Color.FromArgb(167,255,235) },
        { Color.FromArgb(0,200,83) },
        { Color.FromArgb(0,230,118) },
        { Color.FromArgb(105,240,174) },
        { Color.FromArgb(185,246,202) },
        { Color.FromArgb(100,221,23) },
        { Color.FromArgb(118,255,3) },
        { Color.FromArgb(178,255,89) },
        { Color.FromArgb(204,255,144) },
        { Color.FromArgb(174,234,0) },
        { Color.FromArgb(198,255,0) },
        { Color.FromArgb(238,255,65) },
        { Color.FromArgb(244,255,129) },
        { Color.FromArgb(255,214,0) },
        { Color.FromArgb(255,234,0) },
        { Color.FromArgb(255,255,0) },
        { Color.FromArgb(255,255,141) },
        { Color.FromArgb(255,171,0) },
        { Color.FromArgb(255,196,0) },
        { Color.FromArgb(255,215,64) },
        { Color.FromArgb(255,229,127) },
        { Color.FromArgb(255,109,0) },
        { Color.FromArgb(255,145,0) },
        { Color.FromArgb(255,171,64) },
        { Color.FromArgb(255,209,128) },
        { Color.FromArgb(221,44,0) },
        { Color.FromArgb(255,61,0) },
        { Color.FromArgb(255,110,64) },
        { Color.FromArgb(255,158,128) },
        { Color.FromArgb(62,39,35) },
        { Color.FromArgb(93,64,55) },
        { Color.FromArgb(121,85,72) },
        { Color.FromArgb(161,136,127) },
        { Color.FromArgb(33,33,33) },
        { Color.FromArgb(97,97,97) },
        { Color.FromArgb(158,158,158) },
        { Color.FromArgb(238,238,238) },
        { Color.FromArgb(38,50,56) },
        { Color.FromArgb(69,90,100) },
        { Color.FromArgb(96,125,139) },
        { Color.FromArgb(144,164,174) },
    };
        public static Color GetRandomColor()
        {
            // The upper bound of Next is exclusive, so the index runs from 0 to Count - 1 (with 76
            // entries, 0 to 75), and every entry has equal odds.
            return colors[random.Next(0, colors.Count)];
        }

        public static List<ColorModel> GetColors()
        {
            // Builds new ColorModel objects on every call, so two calls return distinct lists; a
            // screen that matches selections against its list should keep one copy, as
            // FavoriteDetailsViewModel does.
            return colors.Select(x => new ColorModel(x)).ToList();
        }
    }
}
