/*
 * A read-only text window listing the third-party components and their licences. Constructing it
 * shows it at once, owned by the given form.
 */
using System.Windows.Forms;

namespace ZalleDor
{
    public class ThirdPartyAcknowledgementsForm : ReadOnlyTextForm
    {
        public ThirdPartyAcknowledgementsForm(Form owner) : base("Third Party Acknowledgements",
            "This program uses the following third-party components:\n\n" +
            "CefSharp - Chromium Embedded Framework for .NET\n" +
            "  Copyright The CefSharp Authors. BSD 3-Clause License.\n" +
            "  Chromium Embedded Framework: Copyright Marshall A. Greenblatt. BSD License.\n\n" +
            "FlexLib - FlexRadio Systems' radio control library\n" +
            "  Copyright FlexRadio Systems. Used under the FlexRadio Systems license.\n")
        {
            Show(owner);
        }
    }
}
