/*
 * Carries the edited collection value to ValueChangedEvent handlers when the collection editor's
 * form closes.
 */
using System;

namespace Ixbetix.CruiseControlNet.Infrastructure.Control
{
    public class MultipleTypeCollectionEditorEventArgs : EventArgs
    {
        public object EditValue { get; private set; }

        public MultipleTypeCollectionEditorEventArgs(object editValue)
        {
            this.EditValue = editValue;
        }
    }
}
