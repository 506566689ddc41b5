/*
 * Shows an exception's message in an error message box.
 */
namespace Weldavex.Win.App
{
    public static class Helper
    {
        public static void ShowErrorMessageBox(Exception err)
        {
            MessageBox.Show(err.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
