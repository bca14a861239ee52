/*
 * Form whose three properties read and fill its name, match and replace text boxes, so a caller
 * can preset them before showing it and read them afterwards.
 */
using System.Windows.Forms;

namespace Renamerator
{
    public partial class saveForm : Form
    {
        public saveForm()
        {
            InitializeComponent();
        }

        public string ExpressionName
        {
            get { return textName.Text; }
            set { textName.Text = value; }
        }

        public string Match
        {
            get { return textMatch.Text; }
            set { textMatch.Text = value; }
        }

        public string Replace
        {
            get { return textReplace.Text; }
            set { textReplace.Text = value; }
        }
    }
}
