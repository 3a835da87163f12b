/*
 * Checks that a scene drawn into a real GL control on a shown form paints the sheet, its border,
 * the selecting area and an empty grid cell in the expected colours. ProbeScene samples pixels
 * right after the base rendering, before the frame is swapped, and the test compares those samples
 * after one Redraw.
 */
using System.Drawing;
using System.Windows.Forms;
using Brarimex.Design.Canvas;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using GLSharp;
using OpenTK.Graphics.OpenGL;
using Xunit;

namespace Brarimex.Tests
{
    public class CanvasDrawTests
    {
        /// <summary>Reads back what the scene drew, before the frame is swapped.</summary>
        private class ProbeScene : DsScene
        {
            /// <summary>
            /// Filled by each render; the test reads them after Redraw.
            /// </summary>
            public Color Sheet, Border, Area, Cell;

            protected override void RenderScene()
            {
                base.RenderScene();
                int height = this.RenderingControl.ClientSize.Height;
                // GL counts rows from the bottom, so a top-down y of 0 in a 300-high client reads
                // row 299.
                System.Func<int, int, Color> pixel = (x, y) => {
                    var rgba = new byte[4];
                    GL.ReadPixels(x, height - 1 - y, 1, 1, OpenTK.Graphics.OpenGL.PixelFormat.Rgba, PixelType.UnsignedByte, rgba);
                    // Alpha is dropped; the three-argument FromArgb makes the colour opaque, so
                    // ToArgb matches the named colours compared below.
                    return Color.FromArgb(rgba[0], rgba[1], rgba[2]);
                };
                // A one-pixel line on a whole coordinate may light the column on either side of it.
                System.Func<int, int, Color> line = (x, y) => pixel(x, y).ToArgb() != Color.White.ToArgb() ? pixel(x, y) : pixel(x - 1, y);
                this.Sheet = line(24, 50);
                this.Border = line(12, 50);
                this.Area = pixel(150, 100);
                this.Cell = pixel(30, 30);
            }
        }

        [Fact]
        public void SceneDrawsTheGridSheetAndTheCanvasUnderXvfb()
        {
            // The area runs from (100, 100) to (200, 150); the Area sample at (150, 100) lies on
            // its top edge and must read black.
            var area = new DsSelectingArea { Pos1_X = 100, Pos1_Y = 100, Pos2_X = 200, Pos2_Y = 150 };
            area.Enable();
            var scene = new ProbeScene {
                Canvas = new DsCanvas(new DsComponentCollection(), new DsDataConnectionCollection(), new DsSeqConnectionCollection(), area)
            };
            using (var form = new Form { ClientSize = new Size(400, 300) }) {
                var control = new GLSControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                control.Scene = scene;
                form.Show();
                // As the draw form does on a resize: the projection follows the control's size.
                scene.SetupViewport(0, 0);
                // The assertions rely on this Redraw having run RenderScene, which sets the probe
                // fields.
                scene.Redraw();

                Assert.Equal(Color.LightSteelBlue.ToArgb(), scene.Sheet.ToArgb());
                Assert.Equal(Color.SteelBlue.ToArgb(), scene.Border.ToArgb());
                Assert.Equal(Color.Black.ToArgb(), scene.Area.ToArgb());
                Assert.Equal(Color.White.ToArgb(), scene.Cell.ToArgb());
            }
        }
    }
}
