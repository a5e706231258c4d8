/*
 * Combines the editor service, type-descriptor context and service provider interfaces in one
 * object that a Windows Forms type editor can be handed, built from a component designer plus an
 * optional property descriptor and starting string. Each interface member answers with null, true
 * or DialogResult.None, or returns without acting.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace WindowsFormsEditing
{
    class DropDownEditorContext :
      IWindowsFormsEditorService,
      ITypeDescriptorContext,
      IServiceProvider
    {
        /// <summary>
        /// Set only by the constructors; any the chosen overload does not take stay null.
        /// </summary>
        private object componentDesigner;
        private object propertyDescriptor;
        private object editValue;

        internal DropDownEditorContext(ComponentDesigner designer)
        {
            componentDesigner = designer;
        }
        internal DropDownEditorContext(ComponentDesigner designer, PropertyDescriptor pd)
        {
            componentDesigner = designer;
            propertyDescriptor = pd;
        }
        internal DropDownEditorContext(ComponentDesigner designer, PropertyDescriptor pd, string value)
        {
            componentDesigner = designer;
            propertyDescriptor = pd;
            editValue = value;
        }

        /// <summary>
        /// Checks the arguments in order and throws ArgumentNullException for the first null one;
        /// if all are present it returns null.
        /// </summary>
        public static object ResolveValue(object o, object dependencyProperty, object context)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            if (dependencyProperty == null)
                throw new ArgumentNullException("dependencyProperty");
            if (context == null)
                throw new ArgumentNullException("context");
            return null;
        }

        void ITypeDescriptorContext.OnComponentChanged() { }

        /// <summary>
        /// Returning true lets the caller go ahead with the change.
        /// </summary>
        bool ITypeDescriptorContext.OnComponentChanging() { return true; }

        /// <summary>
        /// Gives null for every service type, so nothing can be found through this provider.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType) {
            return null;
        }

        IContainer ITypeDescriptorContext.Container
        {
            get { return null; }
        }

        object ITypeDescriptorContext.Instance
        {
            get { return null; }
        }

        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
        {
            get { return null; }
        }

        private IComponentChangeService ComponentChangeService
        {
            get { return null; }
        }

        void IWindowsFormsEditorService.CloseDropDown() { }

        void IWindowsFormsEditorService.DropDownControl(Control control) { }
        /// <summary>
        /// Gives DialogResult.None without showing the form.
        /// </summary>
        DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog) {
            return DialogResult.None;
        }
    }
}
