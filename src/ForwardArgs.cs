/*
 * Carries the shown popup's information to the callbacks that run once the popup is in place.
 */
public class ForwardArgs : System.EventArgs
{
    public PopupInformation info;

    public ForwardArgs(PopupInformation info)
    {
        this.info = info;
    }
}
