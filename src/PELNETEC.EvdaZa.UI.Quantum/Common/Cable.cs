/*
 * Wraps one WPF Line, styles it from the shared resource dictionary and exposes it through
 * ICable.Cable. ChangeCableState swaps its stroke between the normal and the disabled brush. The
 * line's Tag points back to this object. Bus, Drop, Rack and IsError are plain stored values.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Quantum.Resources;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
   public class Cable:ICable,IBaseElement
    {
       /// <summary>
       /// Created with the field so that the constructor's InitializeCable can style it before
       /// anything reads ICable.Cable.
       /// </summary>
       Line cableLine=new Line();

        public Cable()
        {
            InitializeCable();
        }


       void InitializeCable()
       {
           cableLine.HorizontalAlignment = HorizontalAlignment.Left;
           cableLine.VerticalAlignment = VerticalAlignment.Top;
           // The unboxing cast succeeds only if the dictionary entry is a boxed double; a missing
           // key or another type throws here.
           cableLine.StrokeThickness = (double)CommonResourceLoader.Dictionary["CableThickness"];
           // "as Brush" yields null for a non-brush entry, which leaves the line without a visible
           // stroke.
           cableLine.Stroke = CommonResourceLoader.Dictionary["CableFillBrush"] as Brush;
           // The back-reference lets code that holds only the Line, such as a hit-test result, get
           // back to this Cable.
           cableLine.Tag = this;
       }

       #region ICable Members

       Line ICable.Cable
       {
           get { return cableLine; }
       }

       #endregion

       #region IBaseElement Members

       public bool IsError { get; set; }

       #endregion
       #region ICable Members


       public void ChangeCableState(bool isdisable)
       {
           // Both brushes are looked up again on each call, so a changed dictionary entry takes
           // effect on the next state change.
           if (isdisable == false)
           {
               cableLine.Stroke = CommonResourceLoader.Dictionary["CableFillBrush"] as Brush;
           }
           else
           {
               cableLine.Stroke = CommonResourceLoader.Dictionary["DisabledCableFillBrush"] as Brush;
           }
       }

       #endregion

       #region IBaseElement Members


       public ILayoutLevel Bus
       {
           get;
           set;
       }

       public ILayoutRackGroup Drop
       {
           get;
           set;
       }

       public IRack Rack { get; set; }

       #endregion
    }
}
