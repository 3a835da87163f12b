/*
 * Declares the contract for the editor canvas. It covers the active system component, full and
 * Active sets of component and connection collections, a settable current port for each of the
 * four port kinds, and a write-only cursor. It also covers redraw and reload calls, context menus
 * at a point, and hit-testing by point or by rectangle. The Reloaded event gives subscribers a
 * hook after a reload.
 */
using System;
using System.Collections.Generic;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.Window.Core;

namespace Brarimex.EditorDev.Manager
{
	public interface CanvasManager
	{
		event Action Reloaded;

		DsComponentImpl ActiveSystemComponent { get; set; }

		/// <summary>
		/// Read-only, unlike ActiveSystemComponent, so implementations derive it rather than accept
		/// it from callers.
		/// </summary>
		DsComponentImpl ActiveRootSystemComponent { get; }

		DsSelectingArea SelectingArea { get; }

		DsComponentCollection ComponentCollection { get; }

		DsDataConnectionCollection DataConnectionCollection { get; }

		DsSeqConnectionCollection SeqConnectionCollection { get; }

		DsComponentCollection ActiveComponentCollection { get; }

		DsDataConnectionCollection ActiveDataConnectionCollection { get; }

		DsSeqConnectionCollection ActiveSeqConnectionCollection { get; }

		DsToPort ActiveToPort { get; set; }

		DsInputPort ActiveInputPort { get; set; }

		DsOutputPort ActiveOutputPort { get; set; }

		DsFromPort ActiveFromPort { get; set; }

		/// <summary>
		/// Write-only: callers can set the cursor but cannot read it back through this interface.
		/// </summary>
		CursorType CurrentCursor { set; }

		void Initialize();

		void RedrawCanvas();

		void ReloadCanvas();

		/// <summary>
		/// Overload that names a component to reload the canvas for; the parameterless overload
		/// takes no target.
		/// </summary>
		void ReloadCanvas(DsComponentImpl com);

		void RedrawCanvas_Async();

		void ShowMenu(int x, int y);

		void ShowComponentMenu(int x, int y);

		void ShowDataConnectionMenu(int x, int y);

		void ShowSeqConnectionMenu(int x, int y);

		/// <summary>
		/// The rectangle is given as two corners, (aX, aY) and (bX, bY); the contract does not say
		/// whether the corners must be ordered or whether partial overlap counts.
		/// </summary>
		IEnumerable<DsComponentImpl> GetContainsComponent(int aX, int aY, int bX, int bY);

		IEnumerable<DsDataConnection> GetContainsDataConnection(int aX, int aY, int bX, int bY);

		IEnumerable<DsSeqConnection> GetContainsSeqConnection(int aX, int aY, int bX, int bY);

		/// <summary>
		/// The point lookups return a single item, not a sequence, so an implementation must pick
		/// one where items overlap.
		/// </summary>
		DsComponentImpl FindTopComponent(int x, int y);

		DsInputPort FindTopInputPort(int x, int y);

		DsOutputPort FindTopOutputPort(int x, int y);

		DsFromPort FindTopFromPort(int x, int y);

		DsToPort FindTopToPort(int x, int y);

		DsDataConnection FindTopDataConnection(int x, int y);

		DsSeqConnection FindTopSeqConnection(int x, int y);

		DsInputPort FindTopInputPortFromPortAndComponent(int x, int y);

		DsFromPort FindTopFromPortFromPortAndComponent(int x, int y);

		void SetScrollPosition(int x, int y);

		bool ValidateProperty();
	}
}
