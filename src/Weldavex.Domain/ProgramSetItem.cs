/*
 * Item of a program set, holding the program, education form and duration as integers.
 */
namespace Weldavex.Domain
{
    public class ProgramSetItem
    {
        public int Program { get; set; }

        public int EducationForm { get; set; }

        public int Duration { get; set; }

        public ProgramSetItem()
        {
        }
    }
}
