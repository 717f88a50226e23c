/*
 * Holds registration details; only the first and last names can change after initialization.
 */
using System;
using Brivitro.CommonModels.Models;

namespace Brivitro.Api.DTO;

public class RegistrationData
{
	public Guid Token { get; init; }
	public string FirstName { get; set; }
	public string LastName { get; set; }
	public string Company { get; init; }
	public string Role { get; init; }
}
