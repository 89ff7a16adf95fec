// The password-strength rule the sign-in dialogs and OperatorEdit call (PasswordStrength.PasswordCheck) and no file
// holds; written from its callers, which ask for a stronger password when it fails: at least 8 characters with
// letters and digits.
using System.Linq;

namespace SolteTro.LR.Dialog
{
    public static class PasswordStrength
    {
        public static bool PasswordCheck(string password) =>
            password != null && password.Length >= 8 && password.Any(char.IsLetter) && password.Any(char.IsDigit);
    }
}
