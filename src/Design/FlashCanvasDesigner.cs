/*
 * Renders a FlashCanvas on the design surface as a resizable bordered box sized from the control's
 * Width and Height, showing its UniqueID and a fixed caption. Initialize stores the component so
 * GetDesignTimeHtml can read it; before that, the base rendering is used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.Design;

namespace Spire.Web.Design
{
	public class FlashCanvasDesigner : ControlDesigner
	{
		#region Fields (1) 

		private FlashCanvas _owner;

		#endregion Fields 

		#region Properties (1) 

		public override bool AllowResize
		{
			get
			{
				return true;
			}
		}

		#endregion Properties 

		#region Methods (2) 

		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);
			string name = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof (FlashCanvas)),
                      typeof(AssemblyProductAttribute))).Product;
			// The cast expects this designer to be attached only to FlashCanvas components, and
			// throws for any other component.
			_owner = (FlashCanvas)component;
		}

		public override string GetDesignTimeHtml()
		{
			if (_owner == null)
			{
				return base.GetDesignTimeHtml();
			}
			using (StringWriter sw = new StringWriter())
			{
				using(System.Web.UI.HtmlTextWriter output = new HtmlTextWriter(sw))
				{
					string link = "http://www.vendor.example";
					output.Write(
						"<div style=\"border:1px solid #dddddd; overflow:auto; width:" + _owner.Width + "; height:" + _owner.Height +
						"\"><b>" + _owner.UniqueID +
						"</b><br><br>Spire.Flash for Visual Studio.Net<br><br><a href=" + link + ">" + link +
						"</a></div>");
					return sw.ToString();
				}
			}
		}

		#endregion Methods 
	}
}
