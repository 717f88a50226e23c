/*
 * Pairs an update log entry's GUID with its error message text.
 */
using System;

namespace Brivitro.Repository.Services.DTO;
public class DatabaseUpdateLogDTO
{
    public Guid Id { get; set; }
    public string ErrorMessage { get; set; }
}
