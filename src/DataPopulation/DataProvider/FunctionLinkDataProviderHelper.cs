using System;
using System.Windows.Input;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Helper class FunctionLinkDataProvider methods
    /// </summary>
    internal static class FunctionLinkDataProviderHelper
    {
        private static FunctionLinkServicesRepository repository;

        static FunctionLinkDataProviderHelper()
        {
            // The repository is fetched once per process, when the helper is first used, and is
            // shared by every call.
            repository = FunctionLinkServicesRepository.Instance;
        }
        /// <summary>
        /// Gets the Function and Parameter string from the component 
        /// </summary>
        /// <param name="component">The UI Element</param>
        /// <returns>The FunctionAndParameter as string or the empty string if functionlinkcontrolcommandparameter is null</returns>
        public static string GetFunctionAndParameterString(System.Windows.UIElement component)
        {
            FunctionLinkControlCommandParameter functionLinkCommandParameter;
            // The cast to ICommandSource is not null-checked here, so callers must pass a command
            // source; FunctionLinkDataProvider guarantees this through ShouldHandle.
            functionLinkCommandParameter = (component as ICommandSource).CommandParameter as FunctionLinkControlCommandParameter;

            // A command parameter that is missing or of another type yields an empty string rather
            // than null.
            if (null == functionLinkCommandParameter)
            {
                return String.Empty;
            }

            return functionLinkCommandParameter.FunctionAndParameter;
        }

        /// <summary>
        /// Gets the Function Provider Entities type from the FunctionAndParameter string
        /// </summary>
        /// <param name="functionAndParameter">FunctionAndParameter string</param>
        /// <returns>The Function Provider Entities type like FCSFormat, Operation Window etc, 
        /// or null if the type does not exists </returns>
        public static object GetFunctionProviderEntity(string functionAndParameter)
        {
            if (string.IsNullOrEmpty(functionAndParameter))
            {
                Logger.Instance.Info("FunctionAndParameter is empty in GetFunctionProviderEntity.");
                return null;
            }

            // The tokenized parameters are passed whole to the entity constructor, so each entity
            // type must have a constructor taking the token object.
            FunctionParameterTokens tokenizeFunctionParameter = ParameterUtil.TokenizeFunctionAndParameter(functionAndParameter);
            string entityTypeName = tokenizeFunctionParameter["type"];

            // The "type" token selects which entity class to build; the repository maps that name
            // to a Type.
            Type entityType = repository.GetEntityType(entityTypeName);
            object[] parameters = new object[] { tokenizeFunctionParameter };
            // Any failure in construction, such as an unknown type name or a constructor that
            // throws, is logged and turns into a null result instead of an exception.
            try
            {
                return Activator.CreateInstance(entityType, parameters);
            }
            catch (Exception ex)
            {
                Logger.Instance.Info("Error in creating function provider entity.", ex);
            }

            return null;
        }
    }
}
