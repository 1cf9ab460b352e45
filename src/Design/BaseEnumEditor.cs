/*
 * Provides a design-time drop-down editor whose choices a subclass supplies through FillListBox.
 * EditValue fills a borderless ListBox, preselects the current value, then blocks in the editor
 * service until a click on the list closes the drop-down. The service is held in the field only
 * during that call, so the click handler can reach it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Spire.Web.Design
{
	public abstract class BaseEnumEditor : UITypeEditor
	{
		private IWindowsFormsEditorService m_WindowsFormsEditorService;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if(context != null && context.Instance != null && context.Container != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
		{
			if(context == null || context.Container == null || provider == null)
				return value;

			m_WindowsFormsEditorService = (IWindowsFormsEditorService) provider.GetService(typeof (IWindowsFormsEditorService));
			if(m_WindowsFormsEditorService == null)
				return value;

			ListBox list = new ListBox();
			list.Click += new EventHandler(this.list_Click);
			list.BorderStyle = BorderStyle.None;

			this.FillListBox(list, context);
			int i = -1;
			if(value != null)
			{
				// The value must be a string or null; if it is not among the items, IndexOf gives
				// -1 and nothing is preselected.
				i = list.Items.IndexOf((string) value);
			}
			if(i > -1)
			{
				list.SelectedIndex = i;
			}

			// Display an Editor.
			m_WindowsFormsEditorService.DropDownControl(list);

			m_WindowsFormsEditorService = null;
			// With no selection the original value is returned unchanged.
			if(list.SelectedItem != null)
				value = list.Items[list.SelectedIndex];

			list.Dispose();
			return value;
		}

		private void list_Click(object sender, System.EventArgs e)
		{
			m_WindowsFormsEditorService.CloseDropDown();
		}

		public abstract void FillListBox(ListBox box, ITypeDescriptorContext context);
	}
}
