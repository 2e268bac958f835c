// Stands in for System.Design's FileNameEditor, whose EditValue and InitializeDialog Mono leaves
// unimplemented: the property grid's "..." button opens a file dialog that InitializeDialog set up,
// and the file picked becomes the value. This type takes the place of the imported one.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace System.Windows.Forms.Design
{
    public class FileNameEditor : UITypeEditor
    {
        private OpenFileDialog openFileDialog;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (this.openFileDialog == null)
            {
                this.openFileDialog = new OpenFileDialog();
                this.InitializeDialog(this.openFileDialog);
            }
            return this.openFileDialog.ShowDialog() == DialogResult.OK ? this.openFileDialog.FileName : value;
        }

        protected virtual void InitializeDialog(OpenFileDialog openFileDialog)
        {
        }
    }
}
