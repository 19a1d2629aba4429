using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Reflection;
using System.Linq;

namespace Ixbetix.CruiseControlNet.Infrastructure.Control
{
    public class MultipleTypeCollectionEditor : CollectionEditor
    {
        public MultipleTypeCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// The collection type must expose an "Item" indexer; its type becomes the base for new
        /// items. GetProperty returns null when there is none, and this line then throws. It is read
        /// from CollectionType, because Mono's base constructor already asks for the new item types.
        /// </summary>
        private Type BaseType
        {
            get { return this.CollectionType.GetProperty("Item").PropertyType; }
        }

        public delegate void PropertyValueChanged(object sender, MultipleTypeCollectionEditorEventArgs eventArgs);

        /// <summary>
        /// This is static and shared by every editor instance, so the last assignment wins and all
        /// open editors call the same handler.
        /// </summary>
        public static PropertyValueChanged ValueChangedEvent { private get; set; }

        protected override Type[] CreateNewItemTypes()
        {
            // Only subclasses in the same assembly as the base type are offered. The base type
            // itself is left out whenever any subclass exists.
            var subTypeArray = Assembly.GetAssembly(this.BaseType).GetTypes()
                                       .Where(type => type.IsSubclassOf(this.BaseType))
                                       .ToArray();

            // When there are no subclasses, this falls back to the default item types.
            if (subTypeArray.Length == 0) return base.CreateNewItemTypes();

            return subTypeArray;
        }

        protected override CollectionForm CreateCollectionForm()
        {
            var collectionForm = base.CreateCollectionForm();
            // Subscribes at form creation so the edited value can be reported when the dialog
            // closes.
            collectionForm.FormClosing += this.collectionForm_FormClosing;
            return collectionForm;
        }

        private void collectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var form = sender as CollectionForm;
            if(form == null) return;

            // Every close except Cancel raises the notification: Mono's form closes on OK with no
            // DialogResult set.
            if(form.DialogResult == DialogResult.Cancel) return;

            var eventArgs = new MultipleTypeCollectionEditorEventArgs(form.EditValue);
            // Throws NullReferenceException if no handler has been assigned.
            ValueChangedEvent(form, eventArgs);
        }
    }
}
