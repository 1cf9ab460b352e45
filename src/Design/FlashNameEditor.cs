/*
 * Fills the BaseEnumEditor drop-down with the sorted site names of each component in the active
 * designer's container that implements IWebChannel. The designer service is reached through the
 * site of the edited component, or of the first component in the array when several are edited at
 * once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Spire.Web.Design
{
	public class FlashNameEditor : BaseEnumEditor
	{
		public override void FillListBox(ListBox box, ITypeDescriptorContext context)
		{
			ISite site = null;
			if(context.Instance is System.Array)
			{
				System.Array arrayInstance = context.Instance as System.Array;
				foreach (object obj in arrayInstance) {
					if(obj is System.ComponentModel.IComponent) {
						site = ((IComponent)obj).Site;
						break;
					}
				}
			}
			else
			{
				site = ((IComponent)context.Instance).Site;
			}
			if(site != null)
			{
				IDesignerEventService service = site.GetService(typeof(IDesignerEventService)) as IDesignerEventService;
				if(service != null)
				{
					ArrayList names = new ArrayList();
					IDesignerHost activeDesigner = service.ActiveDesigner;
					if(activeDesigner != null)
					{
						System.ComponentModel.IContainer container = activeDesigner.Container;
						if(container != null)
						{
							// Components without a site are skipped, since they have no name to
							// offer.
							for(int i = 0; i < container.Components.Count; i++)
							{
								System.ComponentModel.IComponent component = container.Components[i];
								IWebChannel channel = container.Components[i] as IWebChannel;
								if(channel != null && component != null && component.Site != null)
								{
									names.Add(component.Site.Name);
								}
							}
						}
						// If the container is null, the list is left empty.
						names.Sort();
						box.Items.AddRange(names.ToArray());
					}
				}
			}
		}
	}
}
