/*
 * Shows a drop-down property-grid editor for choosing a data type string from a DataTypePicker.
 * One picker is kept and reused for the life of the editor.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Sytavex.SqlAdmin
{
	public class DataTypeEditor: UITypeEditor
	{
		private DataTypePicker picker;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(provider == null)
				return value;

			IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			// Without the editor service or an object being edited, the value comes back
			// unchanged.
			if(service == null || context == null || context.Instance == null)
				return value;

			if(picker == null)
				picker = new DataTypePicker();

			string text = (string)value;

			picker.Start(service, (string)value);

			// DropDownControl blocks until the drop-down closes, so the selection is read only
			// after the user is done.
			service.DropDownControl(picker);

			// An index of -1 means nothing was picked, so the original string is kept.
			if(picker.SelectedIndex != -1)
				value = (string)picker.SelectedItem;
			else
				value = text;

			picker.End();

			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
	}
}
