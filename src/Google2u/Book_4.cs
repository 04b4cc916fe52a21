using System.Collections.Generic;

namespace Google2u
{
    /// <summary>
    /// Recipe book 4 (Surviving). Row ID == index; IDs 0 to 3 are the base ingredients (no recipe),
    /// the others are made from the two IDs of their recipe. Rows used in no recipe are creations.
    /// </summary>
    public sealed class Book_4 : IGoogle2uDB
    {
        public List<Book_4Row> Rows = new List<Book_4Row>();

        private Book_4()
        {
            Add("0", "0", "", "Wood");
            Add("0", "1", "", "Flint");
            Add("0", "2", "", "Fiber");
            Add("0", "3", "", "Meat");
            Add("1", "4", "0,1", "Fire");
            Add("1", "5", "2,0", "Rope");
            Add("2", "6", "5,1", "Spear");
            Add("3", "7", "6,5", "Trap");
            Add("2", "8", "3,4", "Roast");
            Add("4", "9", "7,4", "Camp");
        }

        // Level, ID, Recipe, Name; every language column gets the English name.
        void Add(string level, string id, string recipe, string name)
        {
            Rows.Add(new Book_4Row(id, level, id, recipe, name, name, name, name, name, name, name));
        }

        public static Book_4 Instance { get { return NestedBook_4.instance; } }

        private class NestedBook_4
        {
            static NestedBook_4() {}
            internal static readonly Book_4 instance = new Book_4();
        }
    }
}
