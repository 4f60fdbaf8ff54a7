/*
 * Lets a string property in the property grid be filled by picking a file. The Modal style gives
 * the grid an ellipsis button, and EditValue opens a file dialog seeded with the current value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace CaeKnowledge.View
{
    public class FileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext? context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object? EditValue(ITypeDescriptorContext? context, IServiceProvider? provider, object? value)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.FileName = value as string;
                // Only OK replaces the value; cancelling returns the old value unchanged. A
                // non-string value seeds the dialog with null because of the as-cast.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    return openFileDialog.FileName;
            }
            return value;
        }
    }
}
