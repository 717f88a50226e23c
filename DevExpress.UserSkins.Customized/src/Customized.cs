/*
 * Exposes two fixed pairs of skin name strings through read-only properties.
 */
namespace DevExpress.UserSkins {
    public class Customized {
        public Customized() {
        }

        public string[] SkinInfo1 {
            // Each get builds a new array, so a caller's edits never carry over to later reads.
            get { return new string[2] { "The Bezier Common", "the bezier common." }; }
        }

        public string[] SkinInfo2 {
            get { return new string[2] { "The Bezier Common Customized", "the bezier common customized." }; }
        }
    }
}
