/*
 * Immutable record holding an object's id, display name, type and class.
 */
using System;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public record DatabaseSearchInfoDTO (int ObjectId, string DisplayName, ValueNameDTO Type, ValueNameDTO Class);
