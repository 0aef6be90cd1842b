/*
 * A small borderless, top-most "Wait" window showing the executing assembly's version.
 */
using System;
using System.Reflection;
using System.Windows.Forms;


namespace PriviMex
{
    public partial class Init : Form
    {
        public Init()
        {
            InitializeComponent();
            //*** Take revision from the assembly
            lblRel.Text = "v " + Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() +
                                "."  + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() +
                                "." + Assembly.GetExecutingAssembly().GetName().Version.Build.ToString() +
                                "." + Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();
        }
    }
}
