using System.Windows;
using System.Windows.Controls;

namespace MediaBase.Views.Person
{
    /// <summary>
    /// Interaction logic for PersonDetailView.xaml
    /// </summary>
    public partial class PersonDetailView : Window
    {
        public MediaBase.Data.Person Person { get; set; }

        /// <summary>
        /// Used for a new person. Person stays null until OK is pressed.
        /// </summary>
        public PersonDetailView(Window owner)
        {
            this.Owner = owner;
            InitializeComponent();
        }

        /// <summary>
        /// p must not be null, because its fields are read at once. OK writes the edits back into
        /// this same instance.
        /// </summary>
        public PersonDetailView(MediaBase.Data.Person p)
        {
            InitializeComponent();
            textBox1.Text = p.SirName;
            textBox2.Text = p.FirstName;
            textBox3.Text = p.Address;
            textBox4.Text = p.Telefon;
            textBox5.Text = p.EMail;

            this.Person = p;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Creates a Person only when none was passed in.
            if (this.Person == null)
            {
                this.Person = new Data.Person();
            }
            this.Person.SirName = textBox1.Text;
            this.Person.FirstName = textBox2.Text;
            this.Person.Address = textBox3.Text;
            this.Person.Telefon = textBox4.Text;
            this.Person.EMail = textBox5.Text;

            this.Close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Callers read a null Person as a cancel, even when an existing person was passed in.
            // That person keeps its old values.
            this.Person = null;
            this.Close();
        }
    }
}
