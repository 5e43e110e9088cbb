/*
 * Shows a borderless list of entries inside an editor drop-down and closes the drop-down once the
 * user commits a choice. Start stores the editor service, fills the list and selects the entry
 * that matches the given text. End clears the list and drops the service. The mouse and key
 * handlers share two flags, so only a click or an Enter press closes the drop-down and arrow-key
 * moves do not.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Loader.Runtime;

namespace Sytavex.SqlAdmin
{
	[ToolboxItem(false)]
	public class DataTypePicker : ListBox
	{
		/// <summary>
		/// Set by Start and cleared by End; both close paths call through it, so Start must run
		/// before any input arrives.
		/// </summary>
		private IWindowsFormsEditorService edSvc;
		/// <summary>
		/// Flag whether the dropdown is closing.
		/// </summary>
		private bool closing=false;
		/// <summary>
		/// Flag whether the mouse is down on the list box.
		/// </summary>
		private bool mouseDown=false;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTypePicker() 
		{
			this.BorderStyle = BorderStyle.None;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void End() 
		{
			this.Items.Clear();
			edSvc = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void FillData() 
		{
			// Clearing first keeps a repeated Start from appending duplicate entries.
			this.Items.Clear();
			this.Items.Add("Count");
			this.Items.Add("Sum");
			this.Items.Add("Max");
			this.Items.Add("Min");
			this.Items.Add("Avg");
			this.Items.Add("StDev");
			this.Items.Add("StDevP");
			this.Items.Add("Var");
			this.Items.Add("VarP");
			this.Items.Add("First");
			this.Items.Add("Last");
			this.Items.Add("Expression");
			this.Items.Add("CheckSum");
			this.Items.Add("CountDistinct");
			this.Items.Add("GroupBy");
			this.Items.Add("Where");
			this.Items.Add("OrderBy");
			// The remaining entries are the text that DecodeString returns for each numeric key.
			this.Items.Add(ResourceStrings.PayloadLoader.DecodeString(1178));
			this.Items.Add(ResourceStrings.PayloadLoader.DecodeString(1202));
			this.Items.Add(ResourceStrings.PayloadLoader.DecodeString(1228));
			this.Items.Add(ResourceStrings.PayloadLoader.DecodeString(1240));
			this.Items.Add(ResourceStrings.PayloadLoader.DecodeString(1262));
			this.Items.Add(ResourceStrings.PayloadLoader.DecodeString(1280));
			this.Items.Add(ResourceStrings.PayloadLoader.DecodeString(1316));
			this.Items.Add(ResourceStrings.PayloadLoader.DecodeString(1338));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnKeyUp(KeyEventArgs e) 
		{
			base.OnKeyUp (e);
			// After any key other than Enter, closing stays true until the next mouse press.
			closing = true;
			mouseDown = false;
			if (e.KeyData != Keys.Return) return;
			closing = false;
			this.edSvc.CloseDropDown();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e) 
		{
			base.OnMouseDown (e);
			mouseDown = true;
			closing = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(MouseEventArgs e) 
		{
			base.OnMouseUp (e);
			mouseDown = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnSelectedIndexChanged(EventArgs e) 
		{
			base.OnSelectedIndexChanged (e);
			// For example, a click on an entry sets mouseDown, the index changes, and the
			// drop-down closes; arrow-key moves leave mouseDown false and keep it open.
			if (!mouseDown || closing) return;
			mouseDown = false;
			closing = false;
			this.edSvc.CloseDropDown();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Start(IWindowsFormsEditorService edSvc, string selectedDataType) 
		{
			this.edSvc = edSvc;
			this.FillData();
			// IndexOf returns -1 for text that isn't listed, which leaves no entry selected.
			base.SelectedIndex = this.Items.IndexOf(selectedDataType);
		}
	}
}
