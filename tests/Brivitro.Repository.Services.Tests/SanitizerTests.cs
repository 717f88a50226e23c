/*
 * Checks Sanitizer.SanitizeObject on feedback DTOs. Objects are cleaned in place and the same
 * instance is returned; nested comment containers are walked. Lists come back as new List
 * instances holding the same items, and plain strings and null pass through unchanged.
 */
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Services;
using Xunit;

namespace Brivitro.Repository.Services.Tests;

public class SanitizerTests
{
    [Fact]
    public void Feedback_with_comments_is_cleaned_where_marked_and_left_alone_elsewhere()
    {
        var reply = new FeedbackCommentsDTO
        {
            Comment = "<img src=\"x\" onerror=\"alert(1)\">reply",
            Action = "<script>kept()</script>"
        };
        var feedback = new FeedbackDTO
        {
            Comment = "<p>Looks <b>fine</b></p><script>alert(1)</script><img src=\"data:image/png;base64,AAAA\">",
            CommentsContainer = new FeedbackCommentsDTOContainer { Comments = new List<FeedbackCommentsDTO> { reply } }
        };

        object result = new Sanitizer().SanitizeObject(feedback);

        Assert.Same(feedback, result);
        // The script element is removed, while p, b and an img with a data: source survive as
        // written.
        Assert.Equal("<p>Looks <b>fine</b></p><img src=\"data:image/png;base64,AAAA\">", feedback.Comment);
        // Nested comment lists are walked: the event handler goes, the text stays.
        Assert.Equal("<img src=\"x\">reply", reply.Comment);
        // Properties without [XSSProtection] are not touched.
        Assert.Equal("<script>kept()</script>", reply.Action);
    }

    [Fact]
    public void A_list_comes_back_as_a_new_list_of_the_same_cleaned_items_and_strings_pass_through()
    {
        var first = new FeedbackCommentsDTO { Comment = "<b>a</b><script>x()</script>" };
        var items = new[] { first };

        // An array goes in and a List<FeedbackCommentsDTO> comes out, holding the original object,
        // which has been cleaned in place.
        var result = Assert.IsType<List<FeedbackCommentsDTO>>(new Sanitizer().SanitizeObject(items));

        Assert.Same(first, Assert.Single(result));
        Assert.Equal("<b>a</b>", first.Comment);
        // A bare string is returned as given, script element included.
        Assert.Equal("<script>x()</script>", new Sanitizer().SanitizeObject("<script>x()</script>"));
        Assert.Null(new Sanitizer().SanitizeObject(null));
    }
}
