#pragma warning disable 1591

namespace PELNETEC.EvdaZa.UI.Premium.Module {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    
    
    public class FrontPanel : System.Windows.Controls.Grid {
        
        internal System.Windows.Shapes.Path Border;
        
        internal System.Windows.Controls.Grid Header;
        
        internal System.Windows.Shapes.Rectangle r1;
        
        internal System.Windows.Shapes.Rectangle moduleDisplay;
        
        internal System.Windows.Controls.TextBlock moduleName;
        
        internal System.Windows.Shapes.Line moduleColorBar;
        
        internal System.Windows.Controls.TextBlock moduleStatus;
        
        internal System.Windows.Controls.TextBlock modulerunStatus;
        
        private bool _contentLoaded;
        
        public System.Windows.Shapes.Line ModuleColorBar {
            get {
                return this.moduleColorBar;
            }
            set {
                this.moduleColorBar = value;
            }
        }

        public FrontPanel() {
            this.InitializeComponent();
        }
        
        public void ChangeToTwoSlots(System.Windows.HorizontalAlignment alignment, bool stretchHeader, bool isXPSModule) {
            this.Width = 200;
            Header.HorizontalAlignment = moduleColorBar.HorizontalAlignment = alignment == HorizontalAlignment.Left ? HorizontalAlignment.Left : HorizontalAlignment.Right;
            if(stretchHeader)
            {
                moduleColorBar.Margin = new Thickness(160,6,0,0);
                r1.Width = 200;
                if (isXPSModule)
                    Border.Fill = new SolidColorBrush(Color.FromArgb(255, 199, 28, 34));
                moduleName.Width = 180;
                moduleDisplay.Width = 180;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PELNETEC.EvdaZa.UI.Premium;component/Module/FrontPanel.xaml", System.UriKind.Relative));
            this.Border = ((System.Windows.Shapes.Path)(this.FindName("Border")));
            this.Header = ((System.Windows.Controls.Grid)(this.FindName("Header")));
            this.r1 = ((System.Windows.Shapes.Rectangle)(this.FindName("r1")));
            this.moduleDisplay = ((System.Windows.Shapes.Rectangle)(this.FindName("moduleDisplay")));
            this.moduleName = ((System.Windows.Controls.TextBlock)(this.FindName("moduleName")));
            this.moduleColorBar = ((System.Windows.Shapes.Line)(this.FindName("moduleColorBar")));
            this.moduleStatus = ((System.Windows.Controls.TextBlock)(this.FindName("moduleStatus")));
            this.modulerunStatus = ((System.Windows.Controls.TextBlock)(this.FindName("modulerunStatus")));
        }
    }
}

#pragma warning restore 1591
