using System.Windows.Forms;

namespace RoundedForms
{
	internal class RoundedForm : Form
	{
	}
}
