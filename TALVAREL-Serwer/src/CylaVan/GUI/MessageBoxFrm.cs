/*
 * Shows a message in a modal form whose buttons are chosen by the message's TypeMessage, with
 * captions from MessageBoxFrmButtons, which default to Polish. Each button carries a DialogResult,
 * so a click closes the form and returns that result.
 */
using Models;
using System.Windows.Forms;

namespace CylaVan.GUI
{
    /// <summary>
    /// Podpisy przycisków okna <see cref="MessageBoxFrm"/>.
    /// </summary>
    public class MessageBoxFrmButtons
    {
        public string BtnYes { get; set; } = "Tak";
        public string BtnNo { get; set; } = "Nie";
        public string BtnCancel { get; set; } = "Anuluj";
    }

    /// <summary>
    /// Okno z komunikatem i przyciskami Tak / Nie (YesNo) lub Tak / Nie / Anuluj (YesNoCancel), inaczej OK.
    /// </summary>
    public class MessageBoxFrm : Form
    {
        public MessageBoxFrm(MessageM message, MessageBoxFrmButtons buttons)
        {
            Text = ParametryGlobal.AppName;
            Width = 420;
            Height = 220;
            // Right-to-left flow puts the first added button on the right, so the buttons read
            // Yes, No, Cancel from left to right.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            Controls.Add(new Label { Text = message.Text, Dock = DockStyle.Fill });
            // The panel is added last and so docks to the bottom first; the label fills the space
            // above it.
            Controls.Add(panel);

            if (message.TypeMessage == TypeMessageEnum.YesNo || message.TypeMessage == TypeMessageEnum.YesNoCancel)
            {
                if (message.TypeMessage == TypeMessageEnum.YesNoCancel)
                    panel.Controls.Add(new Button { Text = buttons.BtnCancel, DialogResult = DialogResult.Cancel, AutoSize = true });
                panel.Controls.Add(new Button { Text = buttons.BtnNo, DialogResult = DialogResult.No, AutoSize = true });
                panel.Controls.Add(new Button { Text = buttons.BtnYes, DialogResult = DialogResult.Yes, AutoSize = true });
            }
            else
            {
                // Any other message type gets a single OK button.
                panel.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true });
            }
        }
    }
}
