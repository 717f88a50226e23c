/*
 * Converts rich-text description HTML between stored editor markup, a web-control form and plain
 * text. Decode zeroes paragraph margins, turns pre blocks into textual code-block start, language
 * and end markers, and restyles tables inline. DecodeToWebControl goes the other way: it flattens
 * lists in table cells, shrinks margins, turns markers back into pre tags and inlines head-style
 * classes. DecodedHtmlToPlainText strips tags and markers and keeps paragraph breaks. The two
 * static marker regexes are shared by the plain-text and web-control paths.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace Brivitro.Repository.Services.Tools;

public static class HtmlDescriptionDecoder
{
    private static readonly string languageCodeKey = "languageCode";
    /// <summary>
    /// Matches a start marker, an optional language marker that captures letters, digits,
    /// underscores and hyphens, and an optional leading paragraph and span opening pair.
    /// </summary>
    private static readonly Regex codeBlockOpenRegex = new Regex($"(<p class=\"[\\w\\d]*\"><span class=\"[\\w\\d]*\">)?<#BRIVITRO_CODE_BLOCK_START#>(<#BRIVITRO_CODE_BLOCK_LANGUAGE=(?<{languageCodeKey}>[\\w-]*)#>)?");
    private static readonly Regex codeBlockCloseRegex = new Regex("<#BRIVITRO_CODE_BLOCK_END#>(</span></p>)?");

    public static string DecodedHtmlToPlainText(string decodedDescription)
    {
        if (decodedDescription != null)
        {
            // A newline after each paragraph close keeps paragraph breaks in InnerText.
            decodedDescription = decodedDescription.Replace("</p>", "</p>" + Environment.NewLine);
        }

        var document = new HtmlDocument();
        document.LoadHtml(decodedDescription ?? "");

        var parsedDescription = (document.DocumentNode?.InnerText)?.Trim();

        // End markers are removed and start markers become newlines, so each code block starts on
        // its own line.
        parsedDescription = codeBlockCloseRegex.Replace(parsedDescription, string.Empty);
        parsedDescription = codeBlockOpenRegex.Replace(parsedDescription, Environment.NewLine);

        return parsedDescription?.Trim() ?? decodedDescription;
    }


    public static string? DecodePlainText(string input)
    {
        // Empty input gives null, not an empty string.
        if (string.IsNullOrEmpty(input))
            return null;
        return HttpUtility.HtmlDecode(input);
    }


    public static string? Decode(string? html)
    {
        if (html == null)
            return null;
        // The order matters: margins are fixed first, then pre blocks become markers, then tables
        // are restyled.
        return DecodeTable(DecodePreTag(FixMargins(html)));
    }

    public static string DecodeToWebControl(string? input)
    {
        if (string.IsNullOrWhiteSpace(input))
            return string.Empty;
        // Lists are flattened on the raw input before margins and markers change; classes are
        // inlined last, using the head style block.
        var editorHtmlToKendoHtml = ParseCodeBlockToPre(DecreaseMargin(NormalizeListInTables(input)));
        return ParseClassToInlineStyles(editorHtmlToKendoHtml);
    }

    private static string FixMargins(string html)
    {
        // The lookahead skips <pre, so every tag beginning with <p other than <pre gets the zero
        // margin, and its existing attributes follow the inserted style.
        return Regex.Replace(html, @"<p(?!re)", "<p style=\"margin: 0pt 0pt 0pt 0pt;\"");
    }

    private static string DecreaseMargin(string html)
    {
        // Only this exact spelling, without spaces, is replaced.
        return html.Replace("margin:12pt 0pt 12pt 0pt", "margin:8pt 0pt 8pt 0pt");
    }

    private static string ParseClassToInlineStyles(string html)
    {
        // extract style section from header
        string styleSection = GetStyleSection(html);
        if (string.IsNullOrEmpty(styleSection))
            return html;

        var cssCollection = GetCssCollection(styleSection);

        return ReplaceClassToinlineStyles(cssCollection, html);
    }

    private static string GetStyleSection(string html)
    {
        HtmlDocument document = new HtmlDocument();
        document.LoadHtml(html);
        return document.DocumentNode.SelectSingleNode("//head/style")?.InnerText;
    }

    private static IEnumerable<(string name, string style)> GetCssCollection(string styleText)
    {
        // Group 1 captures the class name and group 2 the declarations between the braces, so
        // .c1{color:red} gives (c1, color:red).
        var cssRegex = new Regex(@".([\d\w]+){(.+)}");
        return cssRegex.Matches(styleText).Select(cssMatch => (cssMatch.Groups[1].Value, cssMatch.Groups[2].Value));
    }

    private static string ReplaceClassToinlineStyles(IEnumerable<(string name, string style)> cssCollection, string sourceHtml)
    {
        var updatedHtml = sourceHtml;
        foreach (var matchedPair in cssCollection)
        {
            string name = matchedPair.name;
            string style = matchedPair.style;
            // Only attributes written exactly as class="name" with that single class are replaced,
            // and the style text is copied verbatim.
            updatedHtml = updatedHtml.Replace($"class=\"{name}\"", $"style=\"{style}\"");
        }

        return updatedHtml;
    }
    private static string DecodePreTag(string input)
    {
        // Skips the regex work entirely when there is no pre tag.
        if (!input.Contains("<pre"))
            return input;

        // The surrounding line breaks are consumed, and only pre tags that carry a data-language
        // attribute become start markers.
        Regex openRegex = new Regex(@"\r?\n?<pre.?data-language=""(?<languageCode>[\w-]+)"">\r?\n?");
        input = openRegex.Replace(input, match => GetCodeBlockOpenTag(match));

        Regex closeRegex = new Regex(@"\r?\n?</pre>\r?\n?");
        input = closeRegex.Replace(input, "<#BRIVITRO_CODE_BLOCK_END#>");

        return input;
    }

    private static string DecodeTable(string input)
    {
        if (!input.Contains("<table"))
            return input;
        // The existing attributes on each table, row and cell are replaced by fixed bordered
        // styles.
        input = Regex.Replace(input, "<table.*?>", "<table style=\"border-collapse: collapse;border: 1px solid black;width: 100%;table-layout: fixed\">");
        input = Regex.Replace(input, "<tr.*?>", "<tr style=\"border: 1px solid black;\">");
        return Regex.Replace(input, "<td.*?>", "<td style=\"padding: 0px 6px;border: 1px solid black;vertical-align: top;\">");
    }

    private static string GetCodeBlockOpenTag(Match preTagMatch)
    {
        var openTag = "<#BRIVITRO_CODE_BLOCK_START#>";
        // The group is required by DecodePreTag's pattern, so a language marker is always added
        // after the start marker.
        if (preTagMatch.Groups.TryGetValue(languageCodeKey, out Group group))
        {
            var languageCodePart = $"<#BRIVITRO_CODE_BLOCK_LANGUAGE={group.Value}#>";
            openTag += languageCodePart;
        }

        return openTag;
    }

    private static string ParseCodeBlockToPre(string input)
    {
        if (!input.Contains("<#BRIVITRO_CODE_BLOCK_START#>"))
            return input;

        input = codeBlockOpenRegex.Replace(input, match => GetPreOpenTag(match));
        input = codeBlockCloseRegex.Replace(input, "</pre>");

        return input;
    }

    private static string GetPreOpenTag(Match codeBlockMatch)
    {
        // Success is checked because the optional group exists by name even when it did not match;
        // in that case plain is used.
        var DEFAULT_LANGUAGE_CODE = "plain";

        var languageCode = codeBlockMatch.Groups.TryGetValue(languageCodeKey, out Group group) && group.Success
                           ? group.Value
                           : DEFAULT_LANGUAGE_CODE;

        return $"<pre data-language=\"{languageCode}\">";
    }

    private static string NormalizeListInTables(string html)
    {
        if (string.IsNullOrEmpty(html))
            return html;

        HtmlDocument htmlDocument = new();
        htmlDocument.LoadHtml(html);

        // When there are no cells, the original string is returned without being serialised again.
        HtmlNodeCollection tableCells = htmlDocument.DocumentNode.SelectNodes("//td");
        if (tableCells is null) 
            return html;

        foreach (var cell in tableCells)
        {
            // Only ul and ol elements that are direct children of a cell are swapped for a span
            // holding their inner HTML, so their li tags remain.
            var listNodes = cell.SelectNodes("ul|ol");
            if (listNodes is not null)
            {
                foreach (var node in listNodes)
                {
                    HtmlNode replacement = HtmlNode.CreateNode($"<span>{node.InnerHtml}</span>");
                    node.ParentNode.ReplaceChild(replacement, node);
                }
            }
        }

        return htmlDocument.DocumentNode.OuterHtml;
    }
}
