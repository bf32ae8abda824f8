namespace Calbelia.UI.Wrappers {
    /// <summary>
    /// The results the dialog wrappers return.
    /// </summary>
    public sealed class DialogResultWrapper {
        public const int OK = 1;
        public const int Cancel = 2;

        private DialogResultWrapper() {
        }
    }
}
