/*
 * Defines the view contracts for a drawing canvas form. A presenter wires behaviour by assigning
 * delegates to the setter-only callback properties, and drives the view through the remaining
 * setters and methods such as RedrawCanvas, the Show...Menu calls and the rename and remove calls.
 * The mouse callbacks are parameterless Actions, so the pointer position and button are exposed
 * separately through MousePoint and MouseButton for a handler to read. DrawForm_PI is a narrower
 * contract with only the two redraw methods and a cursor setter.
 */
using System;
using System.Windows.Forms;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.Variable;
using Brarimex.Design.Expression;
using Brarimex.EditorDev.Design.Composite;
using Brarimex.EditorDev.Manager;
using Brarimex.Utility.Event;
using Brarimex.Utility.Log;
using Brarimex.Utility.Window;
using Brarimex.Window.Core;
using Brarimex.Window.DisplayInfo;
using Brarimex.Window.SelectionStatus;
using Brarimex.Window.View;
using GLSharp;

/// <summary>
/// Declared outside the namespace block, so this enum lives in the global namespace.
/// </summary>
internal enum EditMode
{
    Replace,
    Insert
}

namespace Brarimex.Editor.UserForm.DrawForm
{
    internal interface DrawForm_PI
    {
        void RedrawCanvas();

        void RedrawCanvas_Async();

        CursorType CurrentCursor { set; }
    }

    public interface DrawForm_VI : Brarimex.Window.ChildForm.ChildForm_VI, Brarimex.Window.BaseForm.BaseForm_VI, IDisposable
    {
        GLSControl GlControl { get; }
        Brarimex.Design.Canvas.DsScene Scene { get; }
        Brarimex.Design.Canvas.DsCanvas Canvas { set; }
        string StatusText { set; }
        bool IsModified { set; }
        int CanvasWidth { get; }
        int CanvasHeight { get; }
        CursorType CanvasCursor { set; }
        bool IsReadOnly { set; }
        System.Action Form_Load { set; }
        System.Action MouseDown { set; }
        System.Action MouseUp { set; }
        System.Action MouseMove { set; }
        System.Action MouseWheel { set; }
        System.Action MouseDoubleClick { set; }
        System.Action Paint { set; }
        System.Action Resize { set; }
        System.Action MouseLeave { set; }
        System.Windows.Forms.KeyEventHandler Form_KeyDown { set; }
        System.Action<string> TitleChanged { set; }
        System.Drawing.Point MousePoint { get; }
        System.Windows.Forms.MouseButtons MouseButton { get; }
        /// <summary>
        /// Unlike the other menu callbacks, this one takes two int arguments.
        /// </summary>
        System.Action<int, int> RenameMenuItem_Click { set; }
        System.Action DeleteMenuItem_Click { set; }
        System.Action PasteMenuItem_Click { set; }
        /// <summary>
        /// Receives a ComponentCreationCommand, so a drop hands the presenter a command object
        /// rather than raw coordinates.
        /// </summary>
        System.Action<Brarimex.EditorDev.Command.ComponentCreationCommand> ComponentDrop { set; }
        void RedrawCanvas();
        void RedrawCanvas_Async();
        void ShowComponentMenu(int x, int y);
        void ShowDataConnectionMenu(int x, int y);
        void ShowSeqConnectionMenu(int x, int y);
        void ShowMenu(int x, int y);
        void ResetView();
        void SetScrollPosition(int x, int y);
        void RenameComponent(DsComponentGuid guid, string label);
        void RenameConnectionLabel(DsComponentGuid sourceGuid, DsComponentGuid targetGuid, string label);
        void RemoveComponent(DsComponentGuid guid);
        void RenameConnection(string oldLabel, string newLabel);
    }
}
