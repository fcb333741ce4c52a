/*
 * Turns button presses on a manual-control window into coil writes, each raised through
 * Signal_PLC_WriteCoil as a coil number and an on/off value for whatever handler the owner
 * attaches. Eight jog buttons keep their coil on only while the mouse is down, and mark the held
 * state by painting the button blue. Four cylinder coils and four blocking-cylinder coils are set
 * and cleared by separate pairs of click buttons. On closing, any jog coil still marked as held is
 * cleared before the subscribers are dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public partial class Form_PLCcontrol : Form
    {
        /// <summary>
        /// Builds the designer layout and wires every button handler but subscribes nothing to
        /// Signal_PLC_WriteCoil, so until the owner attaches a handler, presses only change button
        /// colours and write no coil.
        /// </summary>
        public Form_PLCcontrol()
        {
            InitializeComponent();
        }

        private void Form_PLCcontrol_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Jog pattern shared by all eight hold buttons: MouseDown paints the button DodgerBlue and
        /// writes true to its coil, here 1020. DodgerBlue is the only record that the coil is held,
        /// and the closing handler compares against it. Changing this colour without changing that
        /// check would leave a held coil set after the window closes.
        /// </summary>
        private void bt_M1020_MouseDown(object sender, MouseEventArgs e)
        {
            bt_M1020.BackColor = Color.DodgerBlue;
            bt_M1020.ForeColor = Color.White;
            Signal_PLC_WriteCoil?.Invoke(1020, true);
        }

        /// <summary>
        /// MouseUp fires for whichever mouse button was pressed, just as MouseDown does, so even a
        /// right-button jog ends by writing false to coil 1020.
        /// </summary>
        private void bt_M1020_MouseUp(object sender, MouseEventArgs e)
        {
            bt_M1020.BackColor = Color.LightGray;
            bt_M1020.ForeColor = Color.Black;
            Signal_PLC_WriteCoil?.Invoke(1020, false);
        }

        private void bt_M1021_MouseDown(object sender, MouseEventArgs e)
        {
            bt_M1021.BackColor = Color.DodgerBlue;
            bt_M1021.ForeColor = Color.White;
            Signal_PLC_WriteCoil?.Invoke(1021, true);
        }

        private void bt_M1021_MouseUp(object sender, MouseEventArgs e)
        {
            bt_M1021.BackColor = Color.LightGray;
            bt_M1021.ForeColor = Color.Black;
            Signal_PLC_WriteCoil?.Invoke(1021, false);
        }

        /// <summary>
        /// Cylinder coils are latched, not jogged: this button writes true to 1022 and the coil
        /// stays set until bt_M1022_up writes false. No colour marks this state, so the closing
        /// handler does not clear these coils.
        /// </summary>
        private void bt_M1022_down_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1022, true);
        }

        /// <summary>
        /// Clears the coil that bt_M1022_down sets; clicking it while the coil is already off just
        /// writes false again.
        /// </summary>
        private void bt_M1022_up_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1022, false);
        }

        private void bt_M1023_MouseDown(object sender, MouseEventArgs e)
        {
            bt_M1023.BackColor = Color.DodgerBlue;
            bt_M1023.ForeColor = Color.White;
            Signal_PLC_WriteCoil?.Invoke(1023, true);
        }

        private void bt_M1023_MouseUp(object sender, MouseEventArgs e)
        {
            bt_M1023.BackColor = Color.LightGray;
            bt_M1023.ForeColor = Color.Black;
            Signal_PLC_WriteCoil?.Invoke(1023, false);
        }

        private void bt_M1024_MouseDown(object sender, MouseEventArgs e)
        {
            bt_M1024.BackColor = Color.DodgerBlue;
            bt_M1024.ForeColor = Color.White;
            Signal_PLC_WriteCoil?.Invoke(1024, true);
        }

        private void bt_M1024_MouseUp(object sender, MouseEventArgs e)
        {
            bt_M1024.BackColor = Color.LightGray;
            bt_M1024.ForeColor = Color.Black;
            Signal_PLC_WriteCoil?.Invoke(1024, false);
        }

        /// <summary>
        /// Same latched pair as 1022, on coil 1025.
        /// </summary>
        private void bt_M1025_down_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1025, true);
        }

        private void bt_M1025_up_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1025, false);
        }

        private void bt_M1026_MouseDown(object sender, MouseEventArgs e)
        {
            bt_M1026.BackColor = Color.DodgerBlue;
            bt_M1026.ForeColor = Color.White;
            Signal_PLC_WriteCoil?.Invoke(1026, true);
        }

        private void bt_M1026_MouseUp(object sender, MouseEventArgs e)
        {
            bt_M1026.BackColor = Color.LightGray;
            bt_M1026.ForeColor = Color.Black;
            Signal_PLC_WriteCoil?.Invoke(1026, false);
        }

        private void bt_M1027_MouseDown(object sender, MouseEventArgs e)
        {
            bt_M1027.BackColor = Color.DodgerBlue;
            bt_M1027.ForeColor = Color.White;
            Signal_PLC_WriteCoil?.Invoke(1027, true);
        }

        private void bt_M1027_MouseUp(object sender, MouseEventArgs e)
        {
            bt_M1027.BackColor = Color.LightGray;
            bt_M1027.ForeColor = Color.Black;
            Signal_PLC_WriteCoil?.Invoke(1027, false);
        }

        private void bt_M1028_down_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1028, true);
        }

        private void bt_M1028_up_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1028, false);
        }

        private void bt_M1029_MouseDown(object sender, MouseEventArgs e)
        {
            bt_M1029.BackColor = Color.DodgerBlue;
            bt_M1029.ForeColor = Color.White;
            Signal_PLC_WriteCoil?.Invoke(1029, true);
        }

        private void bt_M1029_MouseUp(object sender, MouseEventArgs e)
        {
            bt_M1029.BackColor = Color.LightGray;
            bt_M1029.ForeColor = Color.Black;
            Signal_PLC_WriteCoil?.Invoke(1029, false);
        }

        private void bt_M1030_MouseDown(object sender, MouseEventArgs e)
        {
            bt_M1030.BackColor = Color.DodgerBlue;
            bt_M1030.ForeColor = Color.White;
            Signal_PLC_WriteCoil?.Invoke(1030, true);
        }

        private void bt_M1030_MouseUp(object sender, MouseEventArgs e)
        {
            bt_M1030.BackColor = Color.LightGray;
            bt_M1030.ForeColor = Color.Black;
            Signal_PLC_WriteCoil?.Invoke(1030, false);
        }

        /// <summary>
        /// Last latched cylinder pair, on coil 1031; like the others, it is left as set when the
        /// window closes.
        /// </summary>
        private void bt_M1031_down_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1031, true);
        }

        private void bt_M1031_up_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1031, false);
        }

        private void Form_PLCcontrol_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A jog button still held (blue) while the window closes is released first, so its
            // coil is cleared. Then every subscriber is dropped, so a click or mouse release that
            // arrives during closing raises nothing.
            foreach (var (bt, coil) in new[] { (bt_M1020, 1020), (bt_M1021, 1021), (bt_M1023, 1023), (bt_M1024, 1024),
                                                (bt_M1026, 1026), (bt_M1027, 1027), (bt_M1029, 1029), (bt_M1030, 1030) })
                if (bt.BackColor == Color.DodgerBlue) Signal_PLC_WriteCoil?.Invoke(coil, false);
            Signal_PLC_WriteCoil = null;
        }

        /// <summary>
        /// msg carries the coil number, for example 1031 for bt_M1031_down, and mode carries the
        /// value to write. Handlers run synchronously inside the button event on the UI thread, so
        /// a slow write holds up the window until it returns.
        /// </summary>
        public delegate void MySignalHandler(int msg, bool mode);
        /// <summary>
        /// Declared as a field-like event, which is what allows the closing handler to assign null
        /// to it from inside the class.
        /// </summary>
        public event MySignalHandler Signal_PLC_WriteCoil;

        /// <summary>
        /// Blocking-cylinder coils 1045 to 1048 also latch, with separate True and False buttons.
        /// Each click writes its value once, and nothing clears these coils on close.
        /// </summary>
        private void bt_M1045_True_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1045, true);
        }

        private void bt_M1045_False_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1045, false);
        }

        private void bt_M1046_True_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1046, true);
        }

        private void bt_M1046_False_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1046, false);
        }

        private void bt_M1047_True_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1047, true);
        }

        private void bt_M1047_False_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1047, false);
        }

        private void bt_M1048_True_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1048, true);
        }

        /// <summary>
        /// Coil 1048 keeps whatever value the last click wrote, since FormClosing releases only the
        /// jog coils.
        /// </summary>
        private void bt_M1048_False_Click(object sender, EventArgs e)
        {
            Signal_PLC_WriteCoil?.Invoke(1048, false);
        }
    }
}
