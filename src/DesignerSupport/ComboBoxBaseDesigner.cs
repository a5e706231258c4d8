/*
 * A Windows Forms control designer that adds nothing beyond the base class's setup of a newly
 * created component.
 */
using System.Collections;
using System.Windows.Forms.Design;

namespace DesignerSupport
{
	internal class ComboBoxBaseDesigner : ControlDesigner
	{
		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);
		}
	}
}
