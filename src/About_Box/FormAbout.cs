using System.Reflection;
using System.Windows.Forms;

namespace About_Box
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();

            // name and version of the running program (of this assembly where a host starts none)
            AssemblyName program = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            labelProduct.Text = program.Name;
            labelVersion.Text = "Version " + program.Version;
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
