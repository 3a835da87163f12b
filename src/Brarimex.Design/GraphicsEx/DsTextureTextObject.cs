using System;
using System.Drawing;
using System.Drawing.Imaging;
using ImagingPixelFormat = System.Drawing.Imaging.PixelFormat;
using System.Drawing.Text;
using OpenTK.Graphics.OpenGL;
using Brarimex.Design.Canvas;

namespace Brarimex.Design.GraphicsEx
{
    /// <summary>
    /// A line of text drawn on the canvas as a texture. The text is rendered into a bitmap once,
    /// when the object is made, so Height and ImageWidth are known before anything is drawn; the
    /// texture is made from it on the first Draw, when the canvas context is current.
    /// </summary>
    public class DsTextureTextObject
    {
        #region Fields
        private Bitmap mImage;
        private int mTextureId;
        private int mX;
        private int mY;
        private int mWidth;
        #endregion Fields

        #region Constructor
        public DsTextureTextObject(string text)
        {
            Font font = DsResource.GetInstance().Font;
            Size size;
            using (var measureImage = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(measureImage)) {
                size = Size.Ceiling(graphics.MeasureString(text, font));
            }
            this.mImage = new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1), ImagingPixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(this.mImage)) {
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                graphics.Clear(Color.Transparent);
                graphics.DrawString(text, font, Brushes.Black, 0, 0);
            }
            this.mWidth = this.mImage.Width;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Left edge on the sheet.
        /// </summary>
        public int X
        {
            set { this.mX = value; }
        }

        /// <summary>
        /// Top edge on the sheet.
        /// </summary>
        public int Y
        {
            set { this.mY = value; }
        }

        /// <summary>
        /// Width drawn; the text is cut off on the right where it is less than ImageWidth.
        /// </summary>
        public int Width
        {
            set { this.mWidth = value; }
        }

        public int Height
        {
            get { return this.mImage.Height; }
        }

        /// <summary>
        /// Full width of the rendered text.
        /// </summary>
        public int ImageWidth
        {
            get { return this.mImage.Width; }
        }
        #endregion Properties

        #region Functions
        public void Draw()
        {
            if (this.mTextureId == 0) {
                this.mTextureId = this.CreateTexture();
            }

            // The texture's black text is multiplied by the current colour, so it stays black, and
            // its alpha blends it onto the sheet.
            float right = (float)this.mWidth / this.ImageWidth;
            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, this.mTextureId);
            GL.Begin(BeginMode.Quads);
            GL.TexCoord2(0f, 0f);
            GL.Vertex2(this.mX, this.mY);
            GL.TexCoord2(right, 0f);
            GL.Vertex2(this.mX + this.mWidth, this.mY);
            GL.TexCoord2(right, 1f);
            GL.Vertex2(this.mX + this.mWidth, this.mY + this.Height);
            GL.TexCoord2(0f, 1f);
            GL.Vertex2(this.mX, this.mY + this.Height);
            GL.End();
            GL.Disable(EnableCap.Texture2D);
        }

        /// <summary>
        /// Frees the texture, in the canvas context, and the bitmap.
        /// </summary>
        public void Dispose()
        {
            if (this.mTextureId != 0) {
                DsResource.GetInstance().Context.MakeCurrent();
                GL.DeleteTexture(this.mTextureId);
                this.mTextureId = 0;
            }
            this.mImage.Dispose();
        }

        private int CreateTexture()
        {
            int id = GL.GenTexture();
            GL.BindTexture(TextureTarget.Texture2D, id);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Nearest);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Nearest);
            BitmapData data = this.mImage.LockBits(new Rectangle(0, 0, this.mImage.Width, this.mImage.Height),
                ImageLockMode.ReadOnly, ImagingPixelFormat.Format32bppArgb);
            GL.PixelStore(PixelStoreParameter.UnpackAlignment, 4);
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, data.Width, data.Height, 0,
                OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
            this.mImage.UnlockBits(data);
            return id;
        }
        #endregion Functions
    }
}
