/*
 * Immutable registration payload: the token, names, company and role are marked Required, while
 * Consent is nullable and defaults to false.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.DemoUserDetails
{
    public record UserDetailDTO(
        [Required] Guid Token,
        [Required] string FirstName,
        [Required] string LastName,
        [Required] string Company,
        [Required] string Role,
        bool? Consent = false
        );
}
