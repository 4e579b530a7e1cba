/*
 * Plain record of an optional id, a name, a font and a color.
 */
using System;
using System.Drawing;

namespace BusinessNameGenerator.Model
{
    public class OldResultModel
    {
        public Guid? Id { get; set; }

        public string Name { get; set; }

        public Font Font { get; set; }

        public Color Color { get; set; }
    }
}
