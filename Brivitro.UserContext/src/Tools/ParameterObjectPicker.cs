/*
 * Returns a parameter's database id from its Report, or else from its Procedure, and throws a
 * plain Exception when neither navigation is loaded.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;

namespace Brivitro.UserContext.Tools
{
	public static class ParameterObjectPicker
	{
		public static int GetDatabaseId(Parameters parameter)
		{
			if (parameter.Report != null)
			{
				return parameter.Report.DatabaseId;
			}

			if (parameter.Procedure != null)
			{
				return parameter.Procedure.DatabaseId;
			}
			throw new Exception();
		}
	}
}
