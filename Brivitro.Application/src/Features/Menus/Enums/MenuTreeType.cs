/*
 * Names the menu trees an object type can appear in, numbered 0 to 3.
 */
namespace Brivitro.Application.Features.Menus.Enums;

public enum MenuTreeType
{
    Glossaries,
    DataDictionary,
    Reporting,
    ReferencesData
}
