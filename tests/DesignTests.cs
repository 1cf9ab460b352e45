/*
 * Checks the drop-down editor of FlashCanvas's FlashComponent property the way the forms designer
 * drives it. Components live on a design surface made active in a DesignSurfaceManager.
 * PageContainer gives that manager to the canvas's site as its first source of services. GridRow
 * acts as both the grid context and the editor service, recording what the editor lists and
 * choosing an item by name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace Spire.Web.Tests
{
	public class DesignTests
	{
		/// <summary>
		/// A flash component as the designer holds it.
		/// </summary>
		public class MovieComponent : Component, IWebChannel
		{
			public void SaveToFile(string fileName)
			{
			}
		}

		/// <summary>
		/// The IDE's container of the page's controls: its services come from the designers.
		/// </summary>
		private class PageContainer : Container
		{
			/// <summary>
			/// Asked first for every service, so anything the manager offers wins over the
			/// container's own.
			/// </summary>
			private readonly IServiceProvider m_Designers;

			public PageContainer(IServiceProvider designers)
			{
				m_Designers = designers;
			}

			protected override object GetService(Type service)
			{
				return m_Designers.GetService(service) ?? base.GetService(service);
			}
		}

		/// <summary>
		/// The IDE's property grid row: its drop-down picks the item named Pick.
		/// </summary>
		private class GridRow : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			public IContainer Container { get; set; }
			public object Instance { get; set; }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public string Pick;
			public string[] Listed;

			public object GetService(Type service)
			{
				// Only the editor service is offered, and it is this row, so the editor's
				// drop-down lands in DropDownControl below.
				return service == typeof(IWindowsFormsEditorService) ? this : null;
			}

			public bool OnComponentChanging()
			{
				return true;
			}

			public void OnComponentChanged()
			{
			}

			public void DropDownControl(Control control)
			{
				ListBox list = (ListBox)control;
				Listed = list.Items.Cast<string>().ToArray();
				// Setting the selection stands in for the user's click; the editor's result is
				// checked against it.
				list.SelectedItem = Pick;
			}

			public void CloseDropDown()
			{
			}

			public DialogResult ShowDialog(Form dialog)
			{
				return DialogResult.None;
			}
		}

		[Fact]
		public void FlashComponentEditorListsTheFlashComponentsOfTheActiveDesigner()
		{
			DesignSurfaceManager designers = new DesignSurfaceManager();
			DesignSurface surface = designers.CreateDesignSurface();
			surface.BeginLoad(typeof(UserControl));
			// The editor is to list the components of the active surface, so this is set before it
			// runs.
			designers.ActiveDesignSurface = surface;
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			host.CreateComponent(typeof(MovieComponent), "movieB");
			host.CreateComponent(typeof(Timer), "timer1");
			// The components are created as movieB, timer1, movieA. The expected list drops the
			// Timer, which is not an IWebChannel, and reads movieA, movieB, so the names are
			// sorted rather than kept in creation order.
			host.CreateComponent(typeof(MovieComponent), "movieA");

			FlashCanvas canvas = new FlashCanvas();
			PageContainer page = new PageContainer(designers);
			page.Add(canvas, "FlashCanvas1");
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(canvas)["FlashComponent"].GetEditor(typeof(UITypeEditor));
			GridRow row = new GridRow { Container = page, Instance = canvas, Pick = "movieB" };

			Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(row));
			Assert.Equal("movieB", editor.EditValue(row, row, "old"));
			Assert.Equal(new[] { "movieA", "movieB" }, row.Listed);

			// With no container there is nothing to list, and the value passed in is returned
			// unchanged.
			row.Container = null;
			Assert.Equal("old", editor.EditValue(row, row, "old"));
		}
	}
}
