// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows CE panel's soft keyboard.
// Here there is no soft keyboard: Enabled is only kept.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : System.ComponentModel.Component
    {
        public InputPanel(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}
