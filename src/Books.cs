/// <summary>
/// One value per recipe table; the names match Google2u.Books rows and the Resources folders.
/// </summary>
public enum Books
{
    book_1,
    book_2,
    book_3,
    book_4
}
