/*
 * Property-grid editor that edits a value through a modal folder picker: GetEditStyle asks for the
 * modal style, and EditValue shows the dialog and returns the chosen folder path, or the unchanged
 * value when the user does not confirm.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System;

namespace Ixbetix.CruiseControlNet.Infrastructure.Control
{
    /// <summary>
    /// 选择文件夹的编辑器
    /// </summary>
    public class FileLocationEditor : UITypeEditor
    {
        /// <summary>
        /// 获取编辑器用于模式的编辑样式。
        /// </summary>
        /// <param name="context">一个 <see cref="T:System.ComponentModel.ITypeDescriptorContext"/>，可用于获取上下文信息。</param>
        /// <returns>指示模式的 <see cref="T:System.Drawing.Design.UITypeEditorEditStyle"/> 值。默认为无编辑。</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// 编辑指定对象的值。
        /// </summary>
        /// <param name="context">一个 <see cref="T:System.ComponentModel.ITypeDescriptorContext"/>，可用于获取上下文信息。</param>
        /// <param name="provider">此编辑器可用于获取服务的服务提供程序。</param>
        /// <param name="value">要编辑的对象。</param>
        /// <returns>等于编辑器修改过的值的对象。</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Starting from the current value means Cancel or closing the dialog leaves the
            // property as it was.
            var returnValue = value;
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The path string replaces the value, whatever type it had before.
                    returnValue = dialog.SelectedPath;
                }
            }

            return returnValue;
        }
    }
}
