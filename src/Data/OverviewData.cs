/*
 * Component-specific data of an Overview control: target type and name, first-line display type,
 * second-line display text, and whether blinking is alarm-specific. OverviewValidator checks only
 * TargetName and treats a null or empty name as invalid. The validators do not examine the other
 * values, which are stored as given.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Common;

    internal class OverviewData : ComponentSpecificData
    {
        public OverviewData(TargetType targetType,
            FirstLineDisplayType firstLineDisplayType,
            string targetName,
            string secondLineDisplay,
            bool alarmSpecificBlink)
        {
            TargetType = targetType;
            FirstLineDisplayType = firstLineDisplayType;
            TargetName = targetName;
            SecondLineDisplay = secondLineDisplay;
            AlarmSpecificBlink = alarmSpecificBlink;
        }

        public TargetType TargetType
        {
            get;
            private set;
        }

        public FirstLineDisplayType FirstLineDisplayType
        {
            get;
            private set;
        }

        public string TargetName
        {
            get;
            private set;
        }

        public string SecondLineDisplay
        {
            get;
            private set;
        }

        public bool AlarmSpecificBlink
        {
            get;
            private set;
        }
    }
}
