namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// Asks for the admin password: a UserInputForm whose box hides what is typed.
    /// </summary>
    public class InputPasswordForm : UserInputForm
    {
        public InputPasswordForm()
            : base("管理密码", "请输入管理密码", "")
        {
            this.tbxValue.PasswordChar = '*';
        }

        public string Password
        {
            get { return this.Value; }
        }
    }
}
