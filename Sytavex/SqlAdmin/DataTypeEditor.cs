/*
 * Drops down a DataTypePicker in a property grid and returns the picked string, else the incoming
 * value.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

using Sytavex.SqlAdmin;

namespace Sytavex.SqlAdmin
{
	public class DataTypeEditor :  UITypeEditor 
	{
		/// <summary>
		/// Created on the first edit, then reused.
		/// </summary>
		DataTypePicker picker;

		public DataTypeEditor ()
		{
		}

		public override object EditValue(ITypeDescriptorContext context,  IServiceProvider provider,  object value) 
		{   
			if(provider!=null)
			{
				System.Windows.Forms.Design.IWindowsFormsEditorService svc=(System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
				if(svc!=null && context !=null && context.Instance !=null)
				{   
					// A non-string value throws InvalidCastException here.
					string mode = (string)value;
					if(picker == null ) 
					{
						picker = new DataTypePicker ();
					}
					picker.Start(svc,mode);
					// Blocks until the drop-down closes.
					svc.DropDownControl(picker);
					// An index of -1 means no pick, so mode keeps the incoming value.
					if(picker.SelectedIndex!=-1) 
					{
						mode = (string)picker.SelectedItem;
					}
					picker.End();
					value = mode;
				}
			}
			return value;
		}
	
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{   
			// DropDown makes the grid show an arrow button that calls EditValue.
			return UITypeEditorEditStyle.DropDown;
		}

	}   
}
