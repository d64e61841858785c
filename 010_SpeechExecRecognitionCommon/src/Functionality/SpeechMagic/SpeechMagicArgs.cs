using System;
using System.Collections.Generic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;

namespace SpeechExec.Recognition.Common.Functionality.SpeechMagic
{
	/// <summary>
	/// Input and result of one SpeechMagic functionality; each kind of args belongs to one
	/// FunctionalityType. A failure is reported in ErrorMessage.
	/// </summary>
	public abstract class SpeechMagicArgs
	{
		private static readonly Dictionary<Type, FunctionalityType> ImplementedFunctionalities = new Dictionary<Type, FunctionalityType>
		{
			{ typeof(GetAllUserInformationsForClientArgs), FunctionalityType.GetUserInfoForClient },
			{ typeof(GetAllUserInformationsForAdminArgs), FunctionalityType.GetUserInfoForAdmin },
			{ typeof(GetIfInitialTrainingNeededArgs), FunctionalityType.GetIfInitialTrainingNeeded },
			{ typeof(StartInitialTrainingArgs), FunctionalityType.StartInitialTraining },
			{ typeof(GetServersStatusArgs), FunctionalityType.GetServersStatus },
			{ typeof(CreateAutotextSessionArgs), FunctionalityType.CreateAutotextSession },
			{ typeof(GetAvailableContextsArgs), FunctionalityType.GetAvailableContexts },
			{ typeof(SynchronizeContextsArgs), FunctionalityType.SynchronizeContexts },
		};

		public FunctionalityType FunctionalityType
		{
			get { return GetImplementedFuntionality(this.GetType()); }
		}

		public string ErrorMessage { get; set; }

		/// <summary>
		/// The functionality that args of the given type request.
		/// </summary>
		public static FunctionalityType GetImplementedFuntionality(Type argsType)
		{
			FunctionalityType functionalityType;
			if (!ImplementedFunctionalities.TryGetValue(argsType, out functionalityType))
			{
				throw new ArgumentException("No SpeechMagic functionality for " + argsType.Name);
			}

			return functionalityType;
		}
	}
}
