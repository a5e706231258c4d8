/*
 * Subclasses FormWndlessLabel with an empty constructor and adds no behaviour of its own.
 */
namespace RalreRio {
    public class FormWndlessLinkLabel : FormWndlessLabel {
        public FormWndlessLinkLabel() {
        }

    }
}
