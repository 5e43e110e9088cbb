/*
 * Checks the data-type drop-down editor against a fake property grid. Grid acts as both the
 * type-descriptor context and the editor service: it records the list's selected index when the
 * drop-down opens, picks a given entry and counts CloseDropDown calls. Picker raises the list's
 * own key and mouse events. The tests expect a click after an arrow key, and Enter, each to close
 * the drop-down once. They also expect the editor to return the picked entry, or to keep the value
 * it was given when nothing is picked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Sytavex.SqlAdmin;
using Xunit;

namespace Sytavex.Tests
{
    public class DataTypeEditorTests
    {
        /// <summary>The grid's side of an edit: the drop-down picks the entry given, or nothing.</summary>
        private class Grid : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            internal string Pick;
            internal int StartIndex;
            internal int Closed;

            /// <summary>
            /// Handing back itself for the editor service is what lets the editor open its list
            /// through DropDownControl below; any other service request gives null.
            /// </summary>
            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            public IContainer Container => null;
            public object Instance => this;
            public PropertyDescriptor PropertyDescriptor => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
            public void CloseDropDown() { Closed++; }
            public DialogResult ShowDialog(Form dialog) => DialogResult.None;

            public void DropDownControl(Control control)
            {
                ListBox list = (ListBox)control;
                // Read before the pick, so a test can see which entry the editor preselected from
                // the incoming value: 2 for "Max", -1 for a value that is not in the list.
                StartIndex = list.SelectedIndex;
                if (Pick != null)
                    list.SelectedItem = Pick;
            }
        }

        /// <summary>The list's own mouse and key handlers, as the drop-down calls them.</summary>
        private class Picker : DataTypePicker
        {
            internal void Press(Keys key) => OnKeyUp(new KeyEventArgs(key));

            internal void ClickEntry(int index)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                SelectedIndex = index;
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }

        [Fact]
        public void AClickAfterAnArrowKeyClosesTheDropDownAsEnterDoes()
        {
            Grid grid = new Grid();
            Picker picker = new Picker();
            picker.Start(grid, "Max");
            picker.Press(Keys.Down);
            Assert.Equal(0, grid.Closed);
            // The arrow key alone closed nothing; this click closes the drop-down once, and Enter
            // afterwards adds a second close.
            picker.ClickEntry(4);
            Assert.Equal(1, grid.Closed);
            picker.Press(Keys.Return);
            Assert.Equal(2, grid.Closed);
        }

        [Fact]
        public void EditorGivesThePickedEntryAndKeepsTheValueWhenNothingIsPicked()
        {
            DataTypeEditor editor = new DataTypeEditor();
            Grid grid = new Grid { Pick = "Sum" };
            Assert.Equal("Sum", editor.EditValue(grid, grid, "Max"));
            Assert.Equal(2, grid.StartIndex);
            grid.Pick = null;
            Assert.Equal("none of these", editor.EditValue(grid, grid, "none of these"));
            Assert.Equal(-1, grid.StartIndex);
        }
    }
}
