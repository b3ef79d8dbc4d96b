/*
 * Code-behind for the reference-phase window: it loads its XAML, lets a left-button press drag the
 * window, and closes the window when the default Messenger delivers a
 * CalculateRefPhaseClosedWindowMessage.
 */
using GalaSoft.MvvmLight.Messaging;
using HeadCalibrationTool.Messages;
using System.Windows;
using System.Windows.Input;

namespace HeadCalibrationTool.Views
{
    /// <summary>
    /// Interaction logic for CalculateReferencePhase.xaml
    /// </summary>
    public partial class CalculateReferencePhase
    {
        /// <summary>
        /// Initializes a new instance of the CalculateReferencePhase class.
        /// </summary>
        public CalculateReferencePhase()
        {
            this.InitializeComponent();
            // The handler ignores the message's contents, so any message of this type closes the
            // window.
            Messenger.Default.Register<CalculateRefPhaseClosedWindowMessage>(this, HandleClosedWindowMessage);

            this.MouseDown += CalculateReferencePhase_MouseDown;
        }
        

        private void CalculateReferencePhase_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void HandleClosedWindowMessage(CalculateRefPhaseClosedWindowMessage targetWindowMessage)
        {
            // BeginInvoke queues the close on the window's own dispatcher, so a message sent from
            // another thread can still close it.
            this.Dispatcher.BeginInvoke(new System.Action(() => this.Close()));
        }
    }
}
