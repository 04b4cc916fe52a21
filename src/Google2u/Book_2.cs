using System.Collections.Generic;

namespace Google2u
{
    /// <summary>
    /// Recipe book 2 (Growth). Row ID == index; IDs 0 to 3 are the base ingredients (no recipe),
    /// the others are made from the two IDs of their recipe. Rows used in no recipe are creations.
    /// </summary>
    public sealed class Book_2 : IGoogle2uDB
    {
        public List<Book_2Row> Rows = new List<Book_2Row>();

        private Book_2()
        {
            Add("0", "0", "", "Seed");
            Add("0", "1", "", "Sunlight");
            Add("0", "2", "", "Soil");
            Add("0", "3", "", "Water");
            Add("1", "4", "0,2", "Sprout");
            Add("1", "5", "2,3", "Mud");
            Add("2", "6", "4,1", "Leaf");
            Add("3", "7", "6,5", "Flower");
            Add("2", "8", "4,3", "Tree");
            Add("4", "9", "7,1", "Honey");
        }

        // Level, ID, Recipe, Name; every language column gets the English name.
        void Add(string level, string id, string recipe, string name)
        {
            Rows.Add(new Book_2Row(id, level, id, recipe, name, name, name, name, name, name, name));
        }

        public static Book_2 Instance { get { return NestedBook_2.instance; } }

        private class NestedBook_2
        {
            static NestedBook_2() {}
            internal static readonly Book_2 instance = new Book_2();
        }
    }
}
