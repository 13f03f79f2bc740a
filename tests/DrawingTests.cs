/*
 * Checks the symbol drawing helpers: DrawShape paints onto a throwaway bitmap and returns the size
 * it used, and shapes convert to and from their data strings.
 */
using System.Drawing;
using SolteTor.Ui.Drawing;
using Xunit;

namespace Taltezo.Tests
{
    public class DrawingTests
    {
        [Fact]
        public void DrawShapeReturnsTheSymbolSize()
        {
            using (var bitmap = new Bitmap(100, 100))
            using (var g = Graphics.FromImage(bitmap))
            {
                var size = Shapes.DrawShape(SymbolShape.AtoN, g, Color.Black, Color.Red, 1, 30, 80);
                // AtoN is given 30 by 80 but comes back square at 30 by 30, while Rectangle keeps
                // both sizes as requested.
                Assert.Equal(new SizeF(30, 30), size);
                Assert.Equal(new SizeF(30, 80), Shapes.DrawShape(SymbolShape.Rectangle, g, Color.Black, Color.Red, 1, 30, 80));
            }
        }

        [Fact]
        public void SymbolShapeDataStringsReadBack()
        {
            Assert.Equal("Jackup_3_Leg", Shapes.SymbolShapeToDataString(SymbolShape.Jackup3Leg));
            Assert.Equal(SymbolShape.Jackup3Leg, Shapes.StringToSymbolShape("Jackup_3_Leg"));
            Assert.Equal(SymbolShape.Ship, Shapes.StringToSymbolShape("SHIP"));
            // A name that matches no shape gives Unknown rather than throwing.
            Assert.Equal(SymbolShape.Unknown, Shapes.StringToSymbolShape("Submarine"));
        }
    }
}
