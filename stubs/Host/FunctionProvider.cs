// Stand-in for the host's function-link entities, which can't be had here.
// A function link is written as key=value pairs separated by ';', for example
// "type=callWindow;target=SummaryDetailsByTag;parameter=FIC100"; the key "type" names the function.
using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities
{
    public class FunctionParameterTokens
    {
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The value of a key, or null when it is not given.</summary>
        public string this[string key]
        {
            get
            {
                string value;
                return tokens.TryGetValue(key, out value) ? value : null;
            }
            internal set { tokens[key] = value; }
        }

        internal TEnum GetEnum<TEnum>(string key) where TEnum : struct
        {
            TEnum value;
            Enum.TryParse(this[key], true, out value);
            return value;
        }
    }

    public static class ParameterUtil
    {
        public static FunctionParameterTokens TokenizeFunctionAndParameter(string functionAndParameter)
        {
            var tokens = new FunctionParameterTokens();
            foreach (string pair in functionAndParameter.Split(';'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0)
                {
                    tokens[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1).Trim();
                }
            }
            return tokens;
        }
    }

    /// <summary>The windows a call-window or view-switch function opens; the by-tag ones first.</summary>
    public enum CallWindowTarget
    {
        SummaryDetailsByTag,
        AccumulatedValueDisplay,
        SEBOL,
        DisplayByWindowName
    }

    /// <summary>Where a call-frame function opens its views: one to four of them.</summary>
    public enum FrameType
    {
        InWindow,
        InPanel,
        InGraph,
        InTopGraph,
        InBottomGraph,
        InBottomD3DScreen
    }

    public class CallWindowEntity
    {
        public CallWindowEntity(FunctionParameterTokens tokens)
        {
            Target = tokens.GetEnum<CallWindowTarget>("target");
            Parameter = tokens["parameter"];
        }

        public CallWindowTarget Target { get; private set; }
        public string Parameter { get; private set; }
    }

    public class ViewSwitchInFrameEntity : CallWindowEntity
    {
        public ViewSwitchInFrameEntity(FunctionParameterTokens tokens) : base(tokens) { }
    }

    public class CallFrameEntity
    {
        public CallFrameEntity(FunctionParameterTokens tokens)
        {
            FrmType = tokens.GetEnum<FrameType>("frameType");
            View1 = tokens["view1"];
            View2 = tokens["view2"];
            View3 = tokens["view3"];
            View4 = tokens["view4"];
        }

        public FrameType FrmType { get; private set; }
        public string View1 { get; private set; }
        public string View2 { get; private set; }
        public string View3 { get; private set; }
        public string View4 { get; private set; }
    }

    public class StartStopTrendEntity
    {
        public StartStopTrendEntity(FunctionParameterTokens tokens)
        {
            TrendGroupName = tokens["trendGroupName"];
        }

        public string TrendGroupName { get; private set; }
    }

    public class OthersEntity
    {
        public OthersEntity(FunctionParameterTokens tokens)
        {
            Parameter = tokens["parameter"];
        }

        public string Parameter { get; private set; }
    }

    /// <summary>A function that acts on a data item, optionally under a check condition.</summary>
    public abstract class DataItemEntityBase
    {
        protected DataItemEntityBase(FunctionParameterTokens tokens)
        {
            DataItem = tokens["dataItem"];
            bool specifyCheckInput;
            SpecifyCheckInput = bool.TryParse(tokens["specifyCheckInput"], out specifyCheckInput) && specifyCheckInput;
            ChkCondition = tokens["chkCondition"];
        }

        public string DataItem { get; private set; }
        public bool SpecifyCheckInput { get; private set; }
        public string ChkCondition { get; private set; }
    }

    public class InstrumentCmdEntity : DataItemEntityBase { public InstrumentCmdEntity(FunctionParameterTokens tokens) : base(tokens) { } }
    public class CallDataInputDialogEntity : DataItemEntityBase { public CallDataInputDialogEntity(FunctionParameterTokens tokens) : base(tokens) { } }
    public class CallMenuDialogEntity : DataItemEntityBase { public CallMenuDialogEntity(FunctionParameterTokens tokens) : base(tokens) { } }
    public class DataItemDependentMnuDlgEntity : DataItemEntityBase { public DataItemDependentMnuDlgEntity(FunctionParameterTokens tokens) : base(tokens) { } }

    // Functions that name no data item, tag or window.
    public class ExecuteFunctionKeyEntity { public ExecuteFunctionKeyEntity(FunctionParameterTokens tokens) { } }
    public class FlashLightLedEntity { public FlashLightLedEntity(FunctionParameterTokens tokens) { } }
    public class ExecuteProgramEntity { public ExecuteProgramEntity(FunctionParameterTokens tokens) { } }
    public class ExecuteMultiMediaEntity { public ExecuteMultiMediaEntity(FunctionParameterTokens tokens) { } }
    public class ReportPrintoutEntity { public ReportPrintoutEntity(FunctionParameterTokens tokens) { } }
    public class CallPanelSetEntity { public CallPanelSetEntity(FunctionParameterTokens tokens) { } }
}
