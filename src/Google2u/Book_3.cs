using System.Collections.Generic;

namespace Google2u
{
    /// <summary>
    /// Recipe book 3 (Discovery). Row ID == index; IDs 0 to 3 are the base ingredients (no recipe),
    /// the others are made from the two IDs of their recipe. Rows used in no recipe are creations.
    /// </summary>
    public sealed class Book_3 : IGoogle2uDB
    {
        public List<Book_3Row> Rows = new List<Book_3Row>();

        private Book_3()
        {
            Add("0", "0", "", "Salt");
            Add("0", "1", "", "Iron");
            Add("0", "2", "", "Sand");
            Add("0", "3", "", "Flame");
            Add("1", "4", "2,3", "Glass");
            Add("1", "5", "1,3", "Steel");
            Add("2", "6", "4,5", "Lens");
            Add("3", "7", "6,1", "Telescope");
            Add("2", "8", "5,0", "Compass");
            Add("4", "9", "7,0", "Star Map");
        }

        // Level, ID, Recipe, Name; every language column gets the English name.
        void Add(string level, string id, string recipe, string name)
        {
            Rows.Add(new Book_3Row(id, level, id, recipe, name, name, name, name, name, name, name));
        }

        public static Book_3 Instance { get { return NestedBook_3.instance; } }

        private class NestedBook_3
        {
            static NestedBook_3() {}
            internal static readonly Book_3 instance = new Book_3();
        }
    }
}
