using System;
using System.Linq;

using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using System.Windows.Controls;
using System.Windows;
using System.Reflection;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System.Windows.Forms;
using System.Globalization;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Concrete implementation for the Trend data provider, a concrete type of component specific data provider
    /// It is responsible for providing the information about the trend that should be populated in a data file.
    /// </summary>
    class TrendDataProvider : ComponentSpecificDataProvider
    {
        /// <summary>
        /// Name of the 'Trend' Control
        /// </summary>
        private const string TrendControlName = "Welbetor.IA.iPCS.CENTUMVP.HIS.Trend.Controls.Graphic.GraphicControl";

        /// <summary>
        /// Name of the 'Trend' Control's Assembly.
        /// </summary>
        private const string TrendControlAssemblyName = "Welbetor.IA.iPCS.CENTUMVP.HIS.Trend.Controls.Graphic";

        /// <summary>
        /// PropertyInfo: TrendType of 'Trend' Control
        /// </summary>
        private static System.Reflection.PropertyInfo trendTypePropertyInfo;

        /// <summary>
        /// PropertyInfo: TagItemName of 'Trend' Control
        /// </summary>
        private static System.Reflection.PropertyInfo tagItemNamePropertyInfo;

        /// <summary>
        /// PropertyInfo: TagName of 'Trend' Control
        /// </summary>
        private static System.Reflection.PropertyInfo tagNamePropertyInfo;

        /// <summary>
        /// PropertyInfo: WindowName of 'Trend' Control
        /// </summary>
        private static System.Reflection.PropertyInfo windowNamePropertyInfo;

        /// <summary>
        /// Static Constructor for the TrendDataProvider class
        /// This will intiialize the instance variables for process
        /// </summary>
        static TrendDataProvider()
        {
            // The control type is located by creating a throwaway instance from its assembly name,
            // and its property metadata is cached once per process.
            try
            {
                System.Type trendType = System.Activator.CreateInstance(TrendControlAssemblyName, TrendControlName).Unwrap().GetType();

                // GetProperty returns null for a property the control does not have, which only
                // surfaces later when the value is read.
                trendTypePropertyInfo = trendType.GetProperty("TrendType");
                tagItemNamePropertyInfo = trendType.GetProperty("TagItemName");
                tagNamePropertyInfo = trendType.GetProperty("TagName");
                windowNamePropertyInfo = trendType.GetProperty("WindowName");
            }
            catch (Exception exception)
            {
                Logger.Instance.Warn("Error in creating Trend Component instance.", exception);
                // Rethrowing makes the type initializer fail, so every later use of
                // TrendDataProvider throws TypeInitializationException.
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="TrendDataProvider"/> class.
        /// </summary>
        /// <param name="next">The next data provider in the chain to return the data to be populated.</param>
        public TrendDataProvider(ComponentSpecificDataProvider next)
            : base(next)
        {
        }

        /// <summary>
        /// this method will create an instance of data that is to be populated in the data file.
        /// </summary>
        /// <param name="component">the trend component that needs to be populated in the data file.</param>
        /// <returns>the instance of ComponentSpecificData populated with the data from the trend.</returns>
        public override ComponentSpecificData GetData(UIElement component)
        {
            if (!this.ShouldHandle(component))
            {
                if (this.successor != null)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            // ShouldHandle has already established that the component is an IWindowsFormsHost
            // holding the trend control.
            System.Windows.Forms.Control trendControl = (component as IWindowsFormsHost).Control;

            //Create Trend Data object from the Trend instance
            //for population
            return PrepareTrendDataFromTrendControl(trendControl);
        }

        /// <summary>
        /// This method will verify if the data provider should handle the given component or not.
        /// </summary>
        /// <param name="component">the component that needs to evaluated to find if the trend data provider should handle this request or not</param>
        /// <returns>this will return true only in case if the component is not null and hosts the Trend control, otherwise return false.</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            if (null == component)
            {
                return false;
            }

            //Typecast the UIElement to Trend control
            IWindowsFormsHost trendbox = component as IWindowsFormsHost;
            if (null != trendbox)
            {
                //Check if the Instanced component is of 'Trend' type
                if (string.Compare(trendbox.Control.GetType().FullName, TrendControlName, true, CultureInfo.InvariantCulture) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prepare the TrendData object from the Trend Control passed
        /// </summary>
        /// <param name="trendControl">The Trend instance from the component</param>
        /// <returns>The prepared TrendData instance from the given Trend instance</returns>
        private TrendData PrepareTrendDataFromTrendControl(System.Windows.Forms.Control trendControl)
        {
            //Get the information from the passed trend control instance

            object trendTypeObject = trendTypePropertyInfo.GetValue(trendControl, null);
            // All four values are read before validation, because the check below needs three of
            // them.
            object tagItemNameObject = tagItemNamePropertyInfo.GetValue(trendControl, null);
            object tagNameObject = tagNamePropertyInfo.GetValue(trendControl, null);
            object windowNameObject = windowNamePropertyInfo.GetValue(trendControl, null);

            //Check for valid data
            if ((null == tagItemNameObject || string.IsNullOrEmpty(tagItemNameObject.ToString())) &&
                (null == tagNameObject || string.IsNullOrEmpty(tagNameObject.ToString())) &&
                (null == windowNameObject || string.IsNullOrEmpty(windowNameObject.ToString())))
            {
                // A trend with no tag item name, no tag name and no window name is not exported,
                // whatever its trend type.
                return null;
            }
            
            //Prepare TrendData object from information gathered.
            Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data.TrendType trendType = Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data.TrendType.None;

            //Parse the TrendType if code exists in the list
            if (null != trendTypeObject)
            {
                // The parse ignores case. Text matching no TrendType member throws here, and
                // nothing in this method catches it.
                trendType = (Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data.TrendType)Enum.Parse(
                                typeof(Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data.TrendType),
                                trendTypeObject.ToString(),
                                true);
            }

            // Missing values become empty strings, so TrendData never receives null names.
            string tagItemName = tagItemNameObject != null ? tagItemNameObject.ToString() : string.Empty;
            string tagName = tagNameObject != null ? tagNameObject.ToString() : string.Empty;
            string windowName = windowNameObject != null ? windowNameObject.ToString() : string.Empty;

            return new TrendData(trendType, tagItemName, tagName, windowName);
        }
    }
}
