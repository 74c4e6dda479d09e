using System;
using System.Reflection;
using System.Windows;
using System.Globalization;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Class represents a Message Component Data Provider
    /// </summary>
    internal class MessageDataProvider : ComponentSpecificDataProvider
    {
        /// <summary>
        /// MessageComponent name
        /// </summary>
        private const string MessageComponentName = "Welbetor.IA.iPCS.CENTUMVP.HIS.Message.Component.MessageComponent.MessageComponent";

        /// <summary>
        /// MessageComponent assembly name
        /// </summary>
        private const string MessageComponentAssemblyName = "Welbetor.IA.iPCS.CENTUMVP.HIS.Message.Component.MessageComponent";
        
        /// <summary>
        /// Property info of MessageType in MessageComponent
        /// </summary>
        private static PropertyInfo messageTypePropertyInfo;

        /// <summary>
        /// Property info of MessageRange in MessageComponent
        /// </summary>  
        private static PropertyInfo messageRangePropertyInfo;

        /// <summary>
        /// Property info of Parameter in MessageComponent
        /// </summary>
        private static PropertyInfo parameterPropertyInfo;

        /// <summary>
        /// Static constructor
        /// </summary>
        static MessageDataProvider()
        {
            try
            {
                // The instance is created only to obtain the runtime type for the reflected
                // properties; this avoids a compile-time reference to the message assembly.
                Type messageComponentType = Activator.CreateInstance(MessageComponentAssemblyName, MessageComponentName).Unwrap().GetType();
                messageTypePropertyInfo = messageComponentType.GetProperty("MessageType");
                messageRangePropertyInfo = messageComponentType.GetProperty("MessageRange");
                parameterPropertyInfo = messageComponentType.GetProperty("Parameter");
            }
            catch (Exception ex)
            {
                Logger.Instance.Warn("Error in creating Message Component instance.", ex);
                // Rethrowing makes the type initializer fail, so every later use of this provider
                // throws TypeInitializationException.
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDataProvider"/> class.
        /// </summary>
        /// <param name="next">ComponentSpecificDataProvider instance</param>
        public MessageDataProvider(ComponentSpecificDataProvider next) : base(next) 
        {

        }

        /// <summary>
        /// Gets the Message Data
        /// </summary>
        /// <param name="component">UI Element component</param>
        /// <returns>ComponentSpecificData instance containing the Message Data</returns>
        public override ComponentSpecificData GetData(UIElement component)
        {
            if (!this.ShouldHandle(component))
            {
                if (null != this.successor)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            IWindowsFormsHost windowsControl = component as IWindowsFormsHost;
            // ShouldHandle has already checked the host type, so the cast is non-null here.
            System.Windows.Forms.Control messageControl = windowsControl.Control;
            
            return PrepareMessageDataFromMessageControl(messageControl);
        }

        /// <summary>
        /// Determines whether the class can handle the component passed
        /// for the given component, the class can handle, provided its not null and the control hosted in the component is of type MessageComponent
        /// </summary>
        /// <param name="component">UI Element</param>
        /// <returns>True if can handle; false otherwise</returns>
        protected override bool ShouldHandle(UIElement component)
        {            
            if (null == component)
            {
                return false;
            }

            IWindowsFormsHost windowsControl;
            if (null != (windowsControl = component as IWindowsFormsHost) && 
                string.Compare(windowsControl.Control.GetType().FullName, MessageComponentName, true, CultureInfo.InvariantCulture) == 0)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Prepare message data
        /// </summary>
        /// <param name="messageControl">Message Control</param>
        /// <returns>Message Data</returns>
        private MessageData PrepareMessageDataFromMessageControl(System.Windows.Forms.Control messageControl)
        {
            object message = parameterPropertyInfo.GetValue(messageControl, null);
            // Components without a parameter text produce no message data.
            if (null == message || string.IsNullOrEmpty(message.ToString()))
            {
                return null;
            }

            try
            {
                object enumObject;

                // A null property value leaves None in place. Non-null values are mapped by name,
                // case-insensitively, onto the local enum, so names must match between the two
                // enums.
                MessageType messageType = MessageType.None;
                enumObject = messageTypePropertyInfo.GetValue(messageControl, null);
                if (null != enumObject)
                {
                    messageType = (MessageType)Enum.Parse(typeof(MessageType), enumObject.ToString(), true);
                }

                MessageRange messageRange = MessageRange.None;
                enumObject = messageRangePropertyInfo.GetValue(messageControl, null);
                if (null != enumObject)
                {
                    messageRange = (MessageRange)Enum.Parse(typeof(MessageRange), enumObject.ToString(), true);
                }

                string messageParameter = parameterPropertyInfo.GetValue(messageControl, null).ToString();

                return new MessageData(messageType, messageRange, messageParameter);
            }
            catch (Exception ex)
            {
                Logger.Instance.Warn("Error in reading Message Component data.", ex);
            }

            return null;
        }
    }
}
