/*
 * Dialog for entering or editing a person's surname, first name, address, telephone and e-mail.
 * After it closes, Person holds the saved person when OK was pressed and null when Cancel was
 * pressed.
 */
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
        /// Used for a new person: the boxes start empty and Person stays null until OK creates it.
        /// </summary>
        public PersonDetailView(Window owner)
        {
            this.Owner = owner;
            InitializeComponent();
        }

        /// <summary>
        /// Used for editing: the boxes are filled from p, and p itself is kept so that OK writes
        /// the edits back into that same object.
        /// </summary>
        public PersonDetailView(MediaBase.Data.Person p)
        {
            InitializeComponent();
            surnameTextBox.Text = p.SirName;
            firstNameTextBox.Text = p.FirstName;
            addressTextBox.Text = p.Address;
            telephoneTextBox.Text = p.Telefon;
            emailTextBox.Text = p.EMail;

            this.Person = p;
        }

        /// <summary>
        /// Copies every box into Person, so an empty box stores an empty string rather than keeping
        /// the old value.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Person == null)
            {
                this.Person = new Data.Person();
            }
            this.Person.SirName = surnameTextBox.Text;
            this.Person.FirstName = firstNameTextBox.Text;
            this.Person.Address = addressTextBox.Text;
            this.Person.Telefon = telephoneTextBox.Text;
            this.Person.EMail = emailTextBox.Text;

            this.Close();
        }

        /// <summary>
        /// The edited person is untouched because values are written only on OK; callers read the
        /// null to detect the cancel.
        /// </summary>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Person = null;
            this.Close();
        }
    }
}
