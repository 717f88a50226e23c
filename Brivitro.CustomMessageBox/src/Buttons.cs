/*
 * Maps the one-based ButtonsEnum values to zero-based indexes; for example, Second (2) returns 1.
 */
namespace Brivitro.CustomMessageBox
{
    public class Buttons
    {
        public enum ButtonsEnum
        {
            First = 1,
            Second = 2,
            Third = 3

        }

        public static int ToInt(ButtonsEnum buttonsEnum)
        {
            switch (buttonsEnum)
            {
                case ButtonsEnum.First:
                    return 0;
                case ButtonsEnum.Second:
                    return 1;
                case ButtonsEnum.Third:
                    return 2;
                // Any value outside the three defined members, such as a cast 0 or 4, returns -1.
                default:
                    return -1;
            }
        }
    }
}
