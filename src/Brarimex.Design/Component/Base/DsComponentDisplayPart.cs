using System;
using System.Collections.Generic;
using System.Drawing;
using Brarimex.Design.GraphicsEx;
using OpenTK.Graphics.OpenGL;

namespace Brarimex.Design.Component.Base
{
    /// <summary>
    /// Read-only view of a component's block on the canvas.
    /// </summary>
    internal interface DsComponentDisplayPart_Ro
    {
        int X { get; }
        int Y { get; }
        int Width { get; }
        int Height { get; }
    }

    /// <summary>
    /// A component's block on the canvas: its position and size, the places of its ports, and the
    /// labels drawn with it (name above, type text inside, sequence number at the top left).
    /// </summary>
    internal class DsComponentDisplayPart : DsComponentDisplayPart_Ro
    {
        internal const int DefaultWidth = 72;
        internal const int DefaultHeight = 48;

        /// <summary>
        /// Vertical room each data port needs on one side of the block.
        /// </summary>
        private const int PortPitch = 24;

        private readonly DsComponentImpl mComponent;
        private int mX;
        private int mY;
        private int mWidth = DefaultWidth;
        private int mHeight = DefaultHeight;
        private DsTextureTextObject mNameLabel;
        private DsTextureTextObject mTypeLabel;
        private DsTextureTextObject mSequenceLabel;

        internal DsComponentDisplayPart(DsComponentImpl component)
        {
            this.mComponent = component;
        }

        #region Properties
        public int X
        {
            get { return this.mX; }
            set { this.mX = value; }
        }

        public int Y
        {
            get { return this.mY; }
            set { this.mY = value; }
        }

        public int Width
        {
            get { return this.mWidth; }
            set { this.mWidth = value; }
        }

        public int Height
        {
            get { return this.mHeight; }
            set { this.mHeight = value; }
        }

        /// <summary>
        /// Width and height, as saved with the component.
        /// </summary>
        public Size Size
        {
            get { return new Size(this.mWidth, this.mHeight); }
        }

        private DsComponentData Data
        {
            get { return this.mComponent.Data; }
        }
        #endregion Properties

        #region Layout
        /// <summary>
        /// Makes the block tall enough for its data ports and places every port again.
        /// </summary>
        internal void UpdateShape()
        {
            int ports = Math.Max(this.Data.InputPortCollection.Count, this.Data.OutputPortCollection.Count);
            this.mHeight = Math.Max(DefaultHeight, PortPitch * ports);
            this.UpdateLocationShape();
        }

        /// <summary>
        /// Places every port at the block's current position.
        /// </summary>
        internal void UpdateLocationShape()
        {
            this.UpdateInputPortShape();
            this.UpdateOutputPortShape();
            this.UpdateRepeatSourcePortShape();
            this.UpdateRepeatDestinationPortShape();
        }

        internal void UpdateInputPortShape()
        {
            this.Data.InputPortCollection.LayoutPorts(this.mX, this.mY, this.mWidth, this.mHeight);
        }

        internal void UpdateOutputPortShape()
        {
            this.Data.OutputPortCollection.LayoutPorts(this.mX, this.mY, this.mWidth, this.mHeight);
        }

        /// <summary>
        /// The From (sequence source) port; a component with data inputs has none.
        /// </summary>
        internal void UpdateRepeatSourcePortShape()
        {
            if (this.Data.FromPortCollection.Count > 0) {
                this.Data.FromPortCollection.LayoutPorts(this.mX, this.mY, this.mWidth, this.mHeight);
            }
        }

        /// <summary>
        /// The To (sequence destination) port; a component with data outputs has none.
        /// </summary>
        internal void UpdateRepeatDestinationPortShape()
        {
            if (this.Data.ToPortCollection.Count > 0) {
                this.Data.ToPortCollection.LayoutPorts(this.mX, this.mY, this.mWidth, this.mHeight);
            }
        }

        /// <summary>
        /// The input nodes inside a system follow its input ports; they are drawn again.
        /// </summary>
        internal void UpdateInputComponentShape(List<DsComponentData> inputChildren)
        {
            inputChildren.ForEach(x => x.Component.DisplayPart.UpdateShape());
        }

        internal void UpdateOutputComponentShape(List<DsComponentData> outputChildren)
        {
            outputChildren.ForEach(x => x.Component.DisplayPart.UpdateShape());
        }
        #endregion Layout

        #region Labels
        internal void UpdateDefinitionName()
        {
            ReplaceLabel(ref this.mNameLabel, this.Data.DefinitionName);
        }

        /// <summary>
        /// Shows the sequence number; a component without one (-1) shows none.
        /// </summary>
        internal void UpdateSequenceNumberShape()
        {
            int n = this.Data.SequenceNumber.Number;
            ReplaceLabel(ref this.mSequenceLabel, n < 0 ? null : this.Data.SequenceNumber.StringValue);
        }

        internal void SetTypeText(string text)
        {
            ReplaceLabel(ref this.mTypeLabel, text);
        }

        private static void ReplaceLabel(ref DsTextureTextObject label, string text)
        {
            if (label != null) {
                label.Dispose();
                label = null;
            }
            if (!string.IsNullOrEmpty(text)) {
                label = new DsTextureTextObject(text);
            }
        }
        #endregion Labels

        #region Drawing
        /// <summary>
        /// Draws the block, its labels and its ports; a component whose last run failed is outlined
        /// in red.
        /// </summary>
        internal void Draw()
        {
            GL.LineWidth(this.mComponent.IsError ? 2f : 1f);
            GL.Color3(this.mComponent.IsError ? Color.Red : Color.Black);
            GL.Begin(BeginMode.LineLoop);
            GL.Vertex2(this.mX, this.mY);
            GL.Vertex2(this.mX + this.mWidth, this.mY);
            GL.Vertex2(this.mX + this.mWidth, this.mY + this.mHeight);
            GL.Vertex2(this.mX, this.mY + this.mHeight);
            GL.End();
            GL.LineWidth(1f);
            GL.Color3(Color.Black);

            if (this.mNameLabel != null) {
                this.mNameLabel.X = this.mX;
                this.mNameLabel.Y = this.mY - this.mNameLabel.Height;
                this.mNameLabel.Width = this.mNameLabel.ImageWidth;
                this.mNameLabel.Draw();
            }
            if (this.mTypeLabel != null) {
                this.mTypeLabel.X = this.mX + Math.Max(6, (this.mWidth - this.mTypeLabel.ImageWidth) / 2);
                this.mTypeLabel.Y = this.mY + (this.mHeight - this.mTypeLabel.Height) / 2;
                this.mTypeLabel.Width = Math.Min(this.mTypeLabel.ImageWidth, this.mWidth - 12);
                this.mTypeLabel.Draw();
            }
            if (this.mSequenceLabel != null) {
                this.mSequenceLabel.X = this.mX + 6;
                this.mSequenceLabel.Y = this.mY + 2;
                this.mSequenceLabel.Width = this.mSequenceLabel.ImageWidth;
                this.mSequenceLabel.Draw();
            }

            this.Data.InputPortCollection.Draw();
            this.Data.OutputPortCollection.Draw();
            this.Data.FromPortCollection.Draw();
            this.Data.ToPortCollection.Draw();
        }

        internal void Dispose()
        {
            ReplaceLabel(ref this.mNameLabel, null);
            ReplaceLabel(ref this.mTypeLabel, null);
            ReplaceLabel(ref this.mSequenceLabel, null);
        }
        #endregion Drawing
    }
}
