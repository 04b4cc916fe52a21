/*
 * Holds a fixed table of localized game text as a lazily built singleton and looks rows up by key.
 * The private constructor appends one GameRow per key to the public Rows list. Each row carries
 * the key and six translations, in English, Spanish, Portuguese, Simplified Chinese, Traditional
 * Chinese and Russian. Lookups turn a rowIds value, or its name, into an int and use it as a list
 * index, so each enum member's position must equal the position at which its row is added.
 * rowNames repeats the same keys as strings in that same order, and an unknown name passed to the
 * string lookups is logged to Unity's console and returns null.
 */
namespace Google2u
{
	/// <summary>
	/// Sealed, with a private constructor, so the single object built inside NestedGame is the only
	/// Game this class creates. The GetGenRow pair returns rows typed as IGoogle2uRow, while GetRow
	/// returns the concrete GameRow.
	/// </summary>
	public sealed class Game : IGoogle2uDB
	{
		#region DB Code

		/// <summary>
		/// Each member's underlying value, counted from 0 in declaration order, is the index of its
		/// row in Rows. Inserting, removing or reordering a member without doing the same to the
		/// Rows.Add calls and to rowNames makes every later key return another key's text. The set
		/// holds 70 members, so valid indices run from 0 to 69.
		/// </summary>
		public enum rowIds
		{
			/// <summary>
			/// Value 0, which matches the first row added in the constructor.
			/// </summary>
			Tutorial_1,
			Tutorial_2,
			Tutorial_3,
			Tutorial_4,
			Tutorial_5,
			Tutorial_6,
			Tutorial_7,
			Tutorial_8,
			Tutorial_9,
			Tutorial_10,
			Tutorial_11,
			Tutorial_12,
			Tutorial_13,
			Tutorial_14,
			Tutorial_15,
			Tutorial_16,
			/// <summary>
			/// Value 16: the sixteen Tutorial members before it take 0 to 15, so
			/// GetRow(rowIds.str_tomes) reads Rows[16], the "Books" row.
			/// </summary>
			str_tomes,
			str_alchemists,
			str_shop,
			str_settings,
			str_cauldrons,
			str_current,
			str_buy,
			str_deal_week,
			str_ingredients,
			str_creations,
			notification_1,
			notification_2,
			notification_3,
			notification_6h,
			notification_12h,
			notification_48h,
			notification_76h,
			str_yes,
			str_no,
			str_failed,
			str_confirm,
			str_forgot,
			str_share_ingredient,
			str_share_ingredient2,
			str_share_creation,
			str_share_creation2,
			str_share_alchemist,
			notification_dailyreward,
			str_deal_1,
			str_deal_2,
			str_deal_3,
			str_deal_4,
			str_language,
			str_audio,
			str_notifications,
			str_restore,
			/// <summary>
			/// Tutorial_17 and Tutorial_18 sit here as values 52 and 53, after str_restore at 51,
			/// not next to Tutorial_16 at 15. Their rows are added at the same point in the
			/// constructor, which keeps the index lookup aligned.
			/// </summary>
			Tutorial_17,
			Tutorial_18,
			str_attendance,
			str_tips_tricks,
			str_write_spell,
			tutorial_tips_tricks,
			tips_tricks_1,
			tips_tricks_2,
			tips_tricks_3,
			tips_tricks_4,
			tips_tricks_5,
			tips_tricks_6,
			review_prompt,
			review_prompt_no,
			review_prompt_later,
			review_prompt_yes,
			prompt_quit_game,
			/// <summary>
			/// Last member, value 69, matching the last Rows.Add call; a new key goes after it,
			/// with its row appended at the end of the constructor.
			/// </summary>
			str_random,
		};

		/// <summary>
		/// Same keys as rowIds, spelled out in the same order, so rowNames[(int)id] gives id's name
		/// and rowNames[i] names the row at Rows[i]. It is a separate literal, so it must be edited
		/// together with the enum.
		/// </summary>
		public string[] rowNames = { "Tutorial_1", "Tutorial_2", "Tutorial_3", "Tutorial_4", "Tutorial_5", "Tutorial_6", "Tutorial_7", "Tutorial_8", "Tutorial_9", "Tutorial_10", "Tutorial_11", "Tutorial_12", "Tutorial_13", "Tutorial_14", "Tutorial_15", "Tutorial_16", "str_tomes", "str_alchemists", "str_shop", "str_settings", "str_cauldrons", "str_current", "str_buy", "str_deal_week", "str_ingredients", "str_creations", "notification_1", "notification_2", "notification_3", "notification_6h", "notification_12h", "notification_48h", "notification_76h", "str_yes", "str_no", "str_failed", "str_confirm", "str_forgot", "str_share_ingredient", "str_share_ingredient2", "str_share_creation", "str_share_creation2", "str_share_alchemist", "notification_dailyreward", "str_deal_1", "str_deal_2", "str_deal_3", "str_deal_4", "str_language", "str_audio", "str_notifications", "str_restore", "Tutorial_17", "Tutorial_18", "str_attendance", "str_tips_tricks", "str_write_spell", "tutorial_tips_tricks", "tips_tricks_1", "tips_tricks_2", "tips_tricks_3", "tips_tricks_4", "tips_tricks_5", "tips_tricks_6", "review_prompt", "review_prompt_no", "review_prompt_later", "review_prompt_yes", "prompt_quit_game", "str_random" };

		/// <summary>
		/// Resolves a key given as text, such as "str_shop", to its row and returns it through the
		/// IGoogle2uRow type.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			 // Stays null when the lookup throws a caught exception, which is what the caller
			 // receives for a bad key.
			 IGoogle2uRow returnValue = null;

			 try
			 {
				  // Enum.Parse converts the name to its rowIds value, and the cast gives the list
				  // index: "str_shop" becomes 18 and reads Rows[18]. Enum.Parse also accepts a
				  // numeric string such as "18", which then indexes directly. The row is read
				  // through Instance, the same single table every lookup uses.
				  returnValue = Instance.Rows[(int)System.Enum.Parse(typeof (rowIds), in_RowString)];
			 }
			 catch (System.ArgumentException)
			 {
				  // Enum.Parse raises ArgumentException for an empty or unknown name.
				  // ArgumentNullException for null derives from it, and so does the
				  // ArgumentOutOfRangeException from the list indexer when a numeric string falls
				  // outside 0 to 69. Each of these lands in this catch and logs the same message.
				  UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			 }

			 // Null after a logged error, otherwise the row, so callers must check the result
			 // before using it.
			 return returnValue;
		}

		/// <summary>
		/// Typed overload: there is no parsing, and the enum value's int is used directly as the
		/// position in Rows.
		/// </summary>
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			 IGoogle2uRow returnValue = null;
 
			 try
			 {
				  // Each declared rowIds value has a row because the constructor adds one row per
				  // member in declaration order. For example, rowIds.str_yes is 33 and reads the
				  // "Yes" row.
				  returnValue = Instance.Rows[(int)in_RowID];
			 }
			 catch (System.Collections.Generic.KeyNotFoundException e)
			 {
				  UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			 }

			 return returnValue;
		}

		/// <summary>
		/// Same lookup as the typed GetGenRow, but it returns the concrete GameRow, so callers
		/// reach its members without a cast.
		/// </summary>
		public GameRow GetRow(rowIds in_RowID)
		{
			 GameRow returnValue = null;
 
			 try
			 {
				  // Indexes Rows with the enum's int; str_random, the last member at 69, reads the
				  // final row.
				  returnValue = Instance.Rows[(int)in_RowID];
			 }
			 catch (System.Collections.Generic.KeyNotFoundException e)
			 {
				  UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			 }

			 return returnValue;
		}

		/// <summary>
		/// Text-key version of GetRow; it shares the parse-then-index path and the null-on-error
		/// result with the string GetGenRow.
		/// </summary>
		public GameRow GetRow(string in_RowString)
		{
			 GameRow returnValue = null;

			 try
			 {
				  // A name that differs only in case, such as "STR_SHOP", fails to parse because
				  // this Enum.Parse overload is case-sensitive, and it goes to the catch below.
				  returnValue = Instance.Rows[(int)System.Enum.Parse(typeof (rowIds), in_RowString)];
			 }
			 catch (System.ArgumentException)
			 {
				  UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			 }

			 return returnValue;
		}

		#endregion //DB Code

		/// <summary>
		/// Holder for the lazy singleton. The Game is built when NestedGame's static field is first
		/// touched, which happens on the first read of Instance, not on first use of Game itself.
		/// </summary>
		private class NestedGame
		{
			public NestedGame(){}
			/// <summary>
			/// An explicit static constructor stops the runtime from marking the type
			/// beforefieldinit. The field initializer below then runs at first access, not at an
			/// earlier moment the runtime may choose.
			/// </summary>
			static NestedGame() {}
			/// <summary>
			/// Built once by the runtime's type initializer. readonly fixes the reference, but the
			/// Rows list inside can still be changed.
			/// </summary>
			internal static readonly Game instance = new Game();
		}

		/// <summary>
		/// Every lookup method reads rows through this property, so all of them see the one table
		/// built by the constructor.
		/// </summary>
		public static Game Instance { get { return NestedGame.instance; } }

		/// <summary>
		/// Row storage indexed by (int)rowIds, filled once, in the constructor, with 70 rows. It is
		/// public and mutable, so any code that adds, removes or reorders entries breaks the index
		/// match with rowIds and rowNames.
		/// </summary>
		public System.Collections.Generic.List<GameRow> Rows = new System.Collections.Generic.List<GameRow>();

		/// <summary>
		/// Private, so only NestedGame creates a Game. Adds the rows one by one in rowIds order.
		/// Each GameRow receives the key first, then the English, Spanish, Portuguese, Simplified
		/// Chinese, Traditional Chinese and Russian text.
		/// </summary>
		private Game()
		{

			#region Rows
			// Index 0, rowIds.Tutorial_1. The key string here repeats the enum name, but the
			// lookups above never compare it; only the position of this call decides which key
			// finds this row.
			Rows.Add(
			new GameRow(
				"Tutorial_1", 
				"Welcome to Alchademy! Mix different ingredients to make amazing creations.", 
				"¡Bienvenido a Alchademy! Mezcla los diferentes ingredientes para hacer increíbles creaciones.", 
				"Bem-vindo à Alchademy! Misture diferentes ingredientes para fazer criações incríveis.", 
				"欢迎来到Alchademy！混合不同的材料来创造旖旎的发明。", 
				"歡迎來到Alchademy！混合不同的材料來創造旖旎的發明。", 
				"Добро пожаловать в Алхадемию! Смешивай разные ингредиенты, чтобы создавать новых удивительных существ!" 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_2", 
				"These are your ingredients.", 
				"Éstos son tus ingredientes. ", 
				"Estes são os seus ingredientes.", 
				"这些是你的原料。", 
				"這些是你的原料。", 
				"Это твои ингредиенты." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_3", 
				"Drag or tap TWO ingredients to add them to the cauldron.", 
				"Arrastra o dale tap a DOS ingredientes para añadirlos al caldero.", 
				"Arraste ou toque em DOIS ingredientes para adiciona-los ao caldeirão.", 
				"拖动或点击两个原料将它们添加到坩埚。", 
				"拖動或點擊兩個原料將它們添加到坩堝。", 
				"Перетащите или нажмите на ДВА ингредиента, чтобы добавить их в котел." 
				 ));
			// Index 3. The escaped \n\n pairs in the English, Spanish and Portuguese texts put a
			// blank line between the exclamation and the instruction. The Chinese and Russian
			// texts have none, so they show as a single line.
			Rows.Add(
				new GameRow(
				"Tutorial_4", 
				"Great! \n\nPress the 'mix' button to start the process. ", 
				"¡Bien!\n\nPresiona el botón de mezclar para comenzar el proceso.", 
				"Ótimo!\n\nPressione o botão de misturar para começar o processo.", 
				"太棒了！现在点击'搅拌'键来开始制作。", 
				"太棒了！現在點擊'攪拌'鍵來開始製作。", 
				"Отлично! Нажми кнопку \"смешать\" внизу экрана, чтобы начать процесс." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_5", 
				"Let's wait for the mixture to be complete.", 
				"Esperemos a que termine la mezcla.", 
				"Vamos esperar a mistura ficar pronta.", 
				"让我们等待搅拌完成。", 
				"讓我們等待攪拌完成。", 
				"Давай подождем, пока смесь не будет готова." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_6", 
				"Your mixture is complete. Tap to find out what you made.", 
				"¡Tu mezcla está completa! Dale tap para ver qué creaste.", 
				"Sua mistura está pronta. Toque para descobrir o que você fez.", 
				"搅拌已完成了！点击来了解制作的合剂结果。", 
				"攪拌已完成了！點擊來了解製作的合劑結果。", 
				"Твоя смесь готова. Просто нажми на нее." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_7", 
				"Up there is your collection book with all the information about ingredients and your other creations.", 
				"Ahí arriba está tu libro con toda la información de los ingredientes y tus creaciones.", 
				"Ali em cima está a sua coleção de livros com todas as informações sobre os ingredientes e as suas outras criações.", 
				"上方是你的收藏书，里面有原料与创造物的所有信息。", 
				"上方是你的收藏書，裡面有原料與創造物的所有信息。", 
				"Вверху экрана находится твоя книга коллекций, со всей информацией об ингредиентах и существах." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_8", 
				"Here's your money and your gems.", 
				"Aquí está tu dinero y tus gemas.", 
				"Aqui está o seu dinheiro e suas pedras preciosas.", 
				"这些是你的金币和宝石。", 
				"這些是你的金幣和寶石。", 
				"Это твои деньги и кристаллы." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_9", 
				"Completely fill your books and unlock new ones! Let's get going! Start mixing.", 
				"Llena tus libros completamente y desbloquea nuevos. ¡Empieza ahora mezclando algo más!", 
				"Encha completamente os seus livros e desbloqueie novos! Vamos continuar! Comece a misturar.", 
				"集齐所有的原料与创造物就可以解锁新的书籍！开始搅拌吧！", 
				"集合所有的原料與創造物就可以解鎖新的書籍！開始攪拌吧！", 
				"Заполняй свои книги и открывай новые! Давай приступим к новым творениям! " 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_10", 
				"Some of the bubbles have surprises. Tap them to take what's inside.", 
				"Algunas burbujas tienen sorpresas. Dales tap para obtener su contenido.", 
				"Algumas das bolhas contêm surpresas. Toque-as para obter o que está dentro delas.", 
				"一些泡沫中有惊喜哦！点击来得到里面的东西。", 
				"一些泡沫中有驚喜哦！點擊來得到裡面的東西。", 
				"Некоторые пузырьки с сюрпризом. Нужно нажать на них, чтобы узнать что внутри." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_11", 
				"Want to change your alchemist?! Here are some gems. Unlock a new alchemist by tapping the button below.", 
				"¿Quieres cambiar tu alquimista? Toma unas gemas. Desbloquea un nuevo alquimista presionando el botón de aquí abajo.", 
				"Gostaria de mudar o seu alquimista? Aqui estão algumas pedras preciosas. Desbloqueie um novo alquimista pressionando o botão abaixo;", 
				"想改变你的炼金术士吗？这里有一些宝石。点击下面的按钮解锁一个新的炼金术士。", 
				"想改變你的煉金術士嗎？這裡有一些寶石。點擊下面的按鈕解鎖一個新的煉金術士。", 
				"Хочешь сменить своего алхимика? Вот немного кристаллов. Открой нового алхимика нажатием кнопки внизу." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_12", 
				"Tired of waiting? Speed up your mixture with the hourglass. Don't worry, the first one is free.", 
				"¿Cansado de esperar tanto? Acelera tu mezcla con el reloj de arena. No te preocupes, el primero es gratis.", 
				"Cansado de esperar? Acelere a sua mistura com a ampulheta. Não se preocupe, a primera é de graça.", 
				"厌倦了等待？用沙漏可以立刻结束搅拌过程。别担心，第一个是免费的。", 
				"厭倦了等待，用沙漏可以立刻結束攪拌過程。別擔心，第一個是免費的。", 
				"Надоело ждать? Ускоряй приготовление с помощью песочных часов! Не переживай, в первый раз бесплатно." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_13", 
				"I have a feeling you'll be a great alchemist. If you have questions or just wanna change some configurations, try the menu in the corner. ", 
				"Tengo el presentimiento de que serás un gran alquimista. Si tienes alguna duda o quieres cambiar las configuraciones, entra al menú que está en la esquina.", 
				"Tenho um pressentimento de que você será um grande alquimista. Se você tiver alguma dúvida ou quiser alterar as configurações, entre no menu localizado ali no canto.", 
				"感觉到你会成为一个伟大的炼金术士。如有疑问或是想要改变设置的话可在菜单的一角找到。", 
				"感覺到你會成為一個偉大的煉金術士。如有疑問或是想要改變設置的話可在菜單的一角找到。", 
				"Мое предчувствие подсказывает, что ты станешь великим алхимиком! Если у тебя появятся вопросы, или тебе захочется поменять настройки, нажми на Меню в левом углу экрана." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_14", 
				"Huh, this alchemy thing is not as easy as it seems. Not all the combinations create something new. ", 
				"Huh, la alquimia no es algo tan fácil como parece. No todas las combinaciones crean algo nuevo.", 
				"Huh, a alquimia não é tão fácil quanto parece. Nem todas as combinações criam algo novo.", 
				"嗯，这个炼金过程没有看起来那么容易。不是所有的材料组合都会创造出新的创造物的。", 
				"嗯，這個煉金過程沒有看起來那麼容易。不是所有的材料組合都會創造出新的創造物的。", 
				"Эх, вся эта алхимия не так проста, как кажется. Не все комбинации создают что-то новое." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_15", 
				"Having trouble? Pay attention to the dots around the cauldron. More dots, more combos. Also, the water changes color sometimes. ", 
				"¿Está difícil? Pon atención a los puntos en la orilla del caldero. Entre más puntos, más combinaciones. También ve el agua, a veces cambia de color.", 
				"Está com dificuldades? Preste atenção nos pontos ao redor do caldeirão. Quanto mais pontos, mais combinações. A água também muda de cor às vezes.", 
				"太难了？注意坩埚边缘上面的亮点。亮点越多可合成的创造物组合越多。再注意一下坩埚里药剂的颜色有时候会改变哦。", 
				"太難了？注意坩堝邊緣上面的亮點。亮點越多可合成的創造物組合越多。再注意一下坩堝裡藥劑的顏色有時候會改變哦。", 
				"Возникли проблемы? Обрати внимание на точки вокруг котла. Больше точек, больше комбо. Кроме того, вода может менять цвет." 
				 ));
			Rows.Add(
				new GameRow(
				"Tutorial_16", 
				"Your mixtures are stored in the collections book. When you finish a book you'll unlock the next one. ", 
				"Tus mezclas se guardan en cada libro que tienes. Cuando completas un libro, el siguiente se desbloquea.", 
				"Suas misturar estão guardadas na coleção de livros. Quando você termina um livro, você desbloqueará o próximo.", 
				"所有的创造物都会记录在书中。当完成一本书后会解锁下一本。", 
				"所有的創造物都會記錄在書中。當完成一本書後會解鎖下一本。", 
				"Ваши смеси хранятся в книге коллекций. Открывай новую книгу, как только закончишь со старой." 
				 ));
			// Index 16, the first of the rows after the tutorial texts that hold short labels
			// rather than sentences.
			Rows.Add(
				new GameRow(
				"str_tomes", 
				"Books", 
				"Libros", 
				"Livros", 
				"书籍", 
				"書籍", 
				"Книги" 
				 ));
			Rows.Add(
				new GameRow(
				"str_alchemists", 
				"Alchemists", 
				"Alquimistas", 
				"Alquimistas", 
				"炼金术士", 
				"煉金術士", 
				"Алхимики" 
				 ));
			Rows.Add(
				new GameRow(
				"str_shop", 
				"Shop", 
				"Tienda", 
				"Loja", 
				"商店", 
				"商店", 
				"Магазин" 
				 ));
			Rows.Add(
				new GameRow(
				"str_settings", 
				"Settings", 
				"Ajustes", 
				"Ajustes", 
				"设置", 
				"設置", 
				"Настройки" 
				 ));
			Rows.Add(
				new GameRow(
				"str_cauldrons", 
				"Cauldrons", 
				"Calderos", 
				"Caldeirões", 
				"坩埚", 
				"坩堝", 
				"Котел" 
				 ));
			Rows.Add(
				new GameRow(
				"str_current", 
				"Current", 
				"Actual", 
				"Atual", 
				"当前", 
				"當前", 
				"Выбранный" 
				 ));
			Rows.Add(
				new GameRow(
				"str_buy", 
				"Buy", 
				"Comprar", 
				"Comprar", 
				"购买", 
				"購買", 
				"Купить" 
				 ));
			Rows.Add(
				new GameRow(
				"str_deal_week", 
				"Deal of the week", 
				"Oferta de la semana", 
				"Oferta da semana", 
				"本周特卖", 
				"本週特賣", 
				"Сделка недели" 
				 ));
			Rows.Add(
				new GameRow(
				"str_ingredients", 
				"Ingredients", 
				"Ingredientes", 
				"Ingredientes", 
				"原料", 
				"原料", 
				"Ингредиенты" 
				 ));
			Rows.Add(
				new GameRow(
				"str_creations", 
				"Creations", 
				"Creaciones", 
				"Criações", 
				"创造物", 
				"創造物", 
				"Творения" 
				 ));
			// Index 26, notification_1. The notification keys in this block run through 32, and
			// notification_dailyreward sits apart at 43.
			Rows.Add(
				new GameRow(
				"notification_1", 
				"Your mixture is ready!", 
				"¡Tu mezcla está lista!", 
				"Sua mistura está pronta!", 
				"搅拌完成了！", 
				"攪拌完成了！", 
				"Твоя смесь готова!" 
				 ));
			Rows.Add(
				new GameRow(
				"notification_2", 
				"Psst, psst... come see what your alchemist made.", 
				"Psst, psst... ven a ver lo que hizo tu alquimista. ", 
				"Psst, psst... venha ver o que o seu alquimista fez.", 
				"嘿... 来看看你的炼金术士炼出了什么。", 
				"嘿...來看看你的煉金術士煉出了什麼。", 
				"Пссс, зайди в игру, чтобы посмотреть что сделал твой алхимик." 
				 ));
			Rows.Add(
				new GameRow(
				"notification_3", 
				"The alchemist has something to show you.", 
				"El alquimista tiene algo que mostrarte.", 
				"O alquimista tem algo para te mostrar.", 
				"炼金术士有东西给你看哦。", 
				"煉金術士有東西給你看哦。", 
				"У алхимика есть кое-что для тебя." 
				 ));
			Rows.Add(
				new GameRow(
				"notification_6h", 
				"Don't forget to check your mixture. Wonders await!", 
				"No olvides revisar tu mezcla. ¡Maravillas te esperan!", 
				"Não esqueça de verificar a sua mistura. Maravilhas te esperam!", 
				"别忘了看你搅拌的结果，奇迹等着你哦！", 
				"別忘了看你攪拌的結果，奇蹟等著你哦！", 
				"Не забудь проверить свою смесь. Чудеса ждут!" 
				 ));
			Rows.Add(
				new GameRow(
				"notification_12h", 
				"What could it be?! What curious thing have you created?!", 
				"¿Qué podrá ser? ¿Qué cosa curiosa has creado?", 
				"O que poderia ser? Que coisa curiosa você criou?", 
				"会是什么呢？看看你发明的有趣创造物。", 
				"會是什麼呢？看看你發明的有趣創造物。", 
				"Что это может быть? Что за удивительную вещь ты создал?!" 
				 ));
			Rows.Add(
				new GameRow(
				"notification_48h", 
				"Bippity boppity boo!!! What mystical thing have you created?", 
				"¡Bippity boppity boo! ¿Qué cosa mística has creado?", 
				"Bippity boppity boo!!! Que coisa mística você criou?", 
				"Bippity boppity boo！你发明了什么神秘的东西？", 
				"Bippity boppity boo！你發明了什麼神秘的東西？", 
				"Абракадабра! Что за таинственную вещь ты создал?" 
				 ));
			Rows.Add(
				new GameRow(
				"notification_76h", 
				"The Alchademy will be closing soon. Claim your mixture before your alchemist goes on break.", 
				"Alchademy está por cerrar. Reclama tu mezcla antes de que los alquimistas se vayan.", 
				"A Alchademy fechará em breve. Reivindique a sua mistura antes que o seu alquimista se vá.", 
				"Alchademy要关门喽。在炼金术士们走之前记得要回你的创造物。", 
				"Alchademy要關門嘍。在煉金術士們走之前記得要回你的創造物。", 
				"Алхадемия скоро закрывается. Забери свою смесь, прежде чем ваш алхимик уйдет на перерыв." 
				 ));
			// Index 33, str_yes, followed by str_no at 34; the same values are what the typed
			// lookups compute for these keys.
			Rows.Add(
				new GameRow(
				"str_yes", 
				"Yes", 
				"Sí", 
				"Sim", 
				"是", 
				"是", 
				"Да" 
				 ));
			Rows.Add(
				new GameRow(
				"str_no", 
				"No", 
				"No", 
				"Não", 
				"否", 
				"否", 
				"Нет" 
				 ));
			Rows.Add(
				new GameRow(
				"str_failed", 
				"Mixture failed", 
				"Mezcla fallida", 
				"A mistura falhou", 
				"搅拌失败", 
				"攪拌失敗", 
				"Смесь не получилась." 
				 ));
			Rows.Add(
				new GameRow(
				"str_confirm", 
				"Are you sure?", 
				"¿Estás seguro?", 
				"Tem certeza?", 
				"确定吗？", 
				"確定嗎？", 
				"Ты уверен?" 
				 ));
			Rows.Add(
				new GameRow(
				"str_forgot", 
				"Hey, don't forget to mix ingredients before leaving!", 
				"Oye, que no se te olvide mezclar ingredientes antes de irte. ", 
				"Ei, não se esqueça de misturar os ingredientes antes de sair.", 
				"嘿，离开之前别忘了搅拌原料哦。", 
				"嘿，離開之前別忘了攪拌原料哦。", 
				"Эй, не забудь смешать ингредиенты, прежде чем уйти."
				 ));
			// Index 38. Each of the five share rows, 38 to 42, ends every translation with the
			// same hashtag and link text. Changing that text means editing all six columns in all
			// five rows.
			Rows.Add(
				new GameRow(
				"str_share_ingredient", 
				"Check out this creepy ingredient #Alchademy www.mixgame.example/share", 
				"Mira este horripilante ingrediente #Alchademy www.mixgame.example/share", 
				"Dá só uma olhada nesse ingrediente arrepiante #Alchademy www.mixgame.example/share", 
				"来看看这个毛骨悚然的材料！ #Alchademy www.mixgame.example/share", 
				"來看看這個毛骨悚然的材料！#Alchademy www.mixgame.example/share", 
				"Проверь этот жуткий ингредиент #Alchademy www.mixgame.example/share" 
				 ));
			Rows.Add(
				new GameRow(
				"str_share_ingredient2", 
				"Just like mamma's cooking #Alchademy www.mixgame.example/share", 
				"Justo como lo cocinaba mamá #Alchademy www.mixgame.example/share", 
				"Parece com a comida da mamãe #Alchademy www.mixgame.example/share", 
				"就像妈妈的烹饪 #Alchademy www.mixgame.example/share", 
				"就像媽媽的烹飪#Alchademy www.mixgame.example/share", 
				"Прямо как мамина стряпня #Alchademy www.mixgame.example/share" 
				 ));
			Rows.Add(
				new GameRow(
				"str_share_creation", 
				"My creation. It's alive. It's allliiivveeee #Alchademy www.mixgame.example/share", 
				"Mi creación... ¡Está viva! ¡Vivaaaaaaa! #Alchademy www.mixgame.example/share", 
				"Minha criação. Está viva! Viiiiiva! #Alchademy www.mixgame.example/share", 
				"我的发明。它还活着呢！还活活活着！！！#Alchademy www.mixgame.example/share", 
				"我的發明。它還活著呢！還活活活著!!!＃Alchademy www.mixgame.example/share", 
				"Мое создание ожило! Оно ожилоооо... #Alchademy www.mixgame.example/share" 
				 ));
			Rows.Add(
				new GameRow(
				"str_share_creation2", 
				"Ummm...what is this??? #Alchademy www.mixgame.example/share", 
				"Mmmmm, ¿qué es esto? #Alchademy www.mixgame.example/share", 
				"Hummm... o que é isto? #Alchademy www.mixgame.example/share", 
				"嗯......这是什么？ #Alchademy www.mixgame.example/share", 
				"嗯......這是什麼？#Alchademy www.mixgame.example/share", 
				"Хмм, что это??? #Alchademy www.mixgame.example/share" 
				 ));
			Rows.Add(
				new GameRow(
				"str_share_alchemist", 
				"Check out my new alchemist #Alchademy www.mixgame.example/share", 
				"Mira mi nuevo alquimista #Alchademy www.mixgame.example/share", 
				"Veja o meu novo alquimista #Alchademy www.mixgame.example/share", 
				"看看我的新炼金术士 #Alchademy www.mixgame.example/share", 
				"看看我的新煉金術士#Alchademy www.mixgame.example/share", 
				"Проверь моего нового алхимика #Alchademy www.mixgame.example/share" 
				 ));
			Rows.Add(
				new GameRow(
				"notification_dailyreward", 
				"Visit Alchademy and claim your daily reward!", 
				"Visita Alchademy y pide tu regalo del día. ", 
				"Visite Alchademy e garanta a sua recompensa do dia.", 
				"进入Alchademy来领取每日奖励！", 
				"進入Alchademy領取每日獎勵！", 
				"Заходи в Алхадемию и собирай свой ежедневный бонус!" 
				 ));
			// Index 44. str_deal_1 to str_deal_4 take 44 to 47, so rowIds.str_deal_1 plus n minus
			// 1 gives the row for deal n; for example, deal 3 is 46.
			Rows.Add(
				new GameRow(
				"str_deal_1", 
				"The Wizard's Bucket", 
				"La Cubeta del Mago", 
				"O Balde do Mago.", 
				"巫师的木桶", 
				"巫師的木桶", 
				"Ведро Волшебника" 
				 ));
			Rows.Add(
				new GameRow(
				"str_deal_2", 
				"Witch's Safe", 
				"La Caja Fuerte de la Bruja", 
				"O Cofre da Bruxa", 
				"女巫的保险箱", 
				"女巫的保險箱", 
				"Сейф Ведьмы" 
				 ));
			Rows.Add(
				new GameRow(
				"str_deal_3", 
				"Blackbeard's Chest", 
				"El Cofre de Barbanegra", 
				"O Baú do Barbanegra", 
				"黑胡子的宝箱", 
				"黑鬍子的寶箱", 
				"Сундук Черной Бороды" 
				 ));
			Rows.Add(
				new GameRow(
				"str_deal_4", 
				"Merlin's Treasure", 
				"El Tesoro de Merlin", 
				"O Tesouro de Merlin", 
				"梅林的宝藏", 
				"梅林的寶藏", 
				"Сокровища Мэрлина" 
				 ));
			Rows.Add(
				new GameRow(
				"str_language", 
				"Language", 
				"Lenguaje ", 
				"Idioma", 
				"语言", 
				"語言", 
				"Язык" 
				 ));
			Rows.Add(
				new GameRow(
				"str_audio", 
				"Audio", 
				"Audio", 
				"Áudio", 
				"音频", 
				"音頻", 
				"Звук" 
				 ));
			Rows.Add(
				new GameRow(
				"str_notifications", 
				"Notifications", 
				"Notificaciones", 
				"Notificações", 
				"通知", 
				"通知", 
				"Уведомления" 
				 ));
			Rows.Add(
				new GameRow(
				"str_restore", 
				"Restore Purchases", 
				"Restaurar Compras", 
				"Restaurar Compras", 
				"恢复购买", 
				"恢復購買", 
				"Восстановить покупки" 
				 ));
			// Index 52, Tutorial_17, added here after str_restore to match its late position in
			// rowIds, not after Tutorial_16. From this row on, the closing parenthesis shares the
			// line with the last string, but the arguments are still the same seven.
			Rows.Add(
				new GameRow(
				"Tutorial_17", 
				"Wow! Your first creation. Creations can’t be mixed with other Ingredients. But they sure are cool. Collect them all!", 
				"¡Wow! Tu primera Creación. Las Creaciones no pueden mezclarse con otros Ingredientes. Pero son muy interesantes. ¡Colecciónalas todas!", 
				"Wow! Sua primeira criação. Criações não podem ser misturadas com outros Ingredientes. Mas certamente são muito legais. Colecione todas!", 
				"哇！你的第一个创作品。创造物不能与其他原料混合，但它们非常有趣。全部集齐吧！", 
				"哇！你的第一個創作。創造物不能與其他原料混合，但它們非常有趣。全部集齊吧！", 
				"Вау! Твое первое создание. Создания не могут быть смешаны с остальными ингредиентами. Но, бесспорно, они крутые. Собери их всех!"				 ));
			// Index 53, Tutorial_18, the last of the rows whose keys start with Tutorial.
			Rows.Add(
				new GameRow(
				"Tutorial_18", 
				"Congrats! You just completed your first book. Go get the next one for free in the Books section.", 
				"¡Felicidades! Acabas de completar tu primer libro. Desbloquea el siguiente gratis en la sección de libros.", 
				"Parabéns! Você acabou de completar o seu primeiro livro. Garanta o próximo de graça na seção de Livros.", 
				"恭喜！你刚刚完成了第一本书。在'书籍'中免费解锁下一本。", 
				"恭喜！你剛剛完成了第一本書。在'書籍'中免費解鎖下一本。", 
				"Поздравляшки! Ты только что закончил свою первую книгу. Ты можешь бесплатно получить следующую в секции Книг."				 ));
			Rows.Add(
				new GameRow(
				"str_attendance", 
				"Attendance Reward", 
				"Premio por Asistencia", 
				"Prêmios por Presença", 
				"签到奖励", 
				"簽到獎勵", 
				"Награда за посещение"			 ));
			Rows.Add(
				new GameRow(
				"str_tips_tricks", 
				"Tips & Tricks", 
				"Tips y Trucos", 
				"Dicas e Truques", 
				"提示&诀窍", 
				"提示＆訣竅", 
				"Подсказки"			 ));
			Rows.Add(
				new GameRow(
				"str_write_spell", 
				"Write a spell", 
				"Escribe un hechizo", 
				"Escreva um feitiço", 
				"写一条咒语", 
				"寫一條咒語", 
				"Пиши заклинание"			 ));
			Rows.Add(
				new GameRow(
				"tutorial_tips_tricks", 
				"Are you still having trouble? Go read our tips and tricks.", 
				"¿Sigues teniendo problemas? Ve a leer nuestros tips y trucos.", 
				"Continua tendo problemas? Leia nossas dicas e truques.", 
				"还有问题吗？去看看'提示&诀窍'吧！", 
				"還有問題嗎？去看看'提示＆訣竅的吧！", 
				"Возникли проблемы? Почитай наши подсказки и хитрости."			 ));
			// Index 58. tips_tricks_1 through tips_tricks_6 fill 58 to 63, directly after
			// tutorial_tips_tricks at 57.
			Rows.Add(
				new GameRow(
				"tips_tricks_1", 
				"In Alchademy nothing is random. Each combination you make has its own result. You know what they say about doing the same thing and expecting different results, right?", 
				"En Alchademy nada es al azar. Cada combinación que hagas da un resultado específico. Sí sabes lo que dicen de hacer las mismas cosas y esperar resultados diferentes, ¿verdad?", 
				"Na Alchademy nada é aleatório. Cada combinação que você faz tem os mesmos resultados. Você sabe o que dizem por aí sobre fazer a mesma coisa e esperar por resultados diferentes, certo?", 
				"在Alchademy没有什么是随机的。每个原料组合都有自己的搅拌结果。如果做了同样的事情就不要期待不同的结果哦。", 
				"在Alchademy沒有什麼是隨機的。每個原料組合都有自己的攪拌結果。如果做了同樣的事情就不要期待不同的結果哦。", 
				"В Алхадемии ничего не происходит случайно. Одинаковые комбинации дают одинаковый результат. Ты ведь знаешь, что говорят о людях, которые делают одно и то же, ожидая разных результатов?"				 ));
			Rows.Add(
				new GameRow(
				"tips_tricks_2", 
				"See the bubbles coming from the cauldron when performing a mixture? Tap them. Some of them have coins. You might even get a gem or two.", 
				"¿Ves las burbujas que salen del caldero cuando haces una mezcla? Dales tap, algunas tienen monedas o gemas.", 
				"Consegue ver as bolhas saindo do caldeirão enquanto você faz uma mistura? Toque nelas. Algumas têm moedas e outras até mesmo pedras preciosas.", 
				"看到搅拌时坩埚中冒出的泡泡了吗？点击它们有时会得到一些金币和宝石哦。", 
				"看到攪拌時坩堝中冒出的泡泡了嗎？點擊它們有時會得到一些金幣和寶石哦。", 
				"Видишь пузырьки, поднимающиеся из котла во время готовки? Нажимай на них, чтобы получить монеты. Ты даже можешь получить парочку кристаллов."				 ));
			Rows.Add(
				new GameRow(
				"tips_tricks_3", 
				"When an ingredient is added to the cauldron, lights appear on the rim. The number of holes that light up represent how many combinations that ingredient still has left. Remember this.", 
				"Cuando un ingrediente es añadido al caldero aparecen unas luces en el borde. El número de puntos encendidos representa cuántas combinaciones tiene ese ingrediente todavía. Que no se te olvide.", 
				"Quando um ingrediente é adicionado ao caldeirão, luzes se acendem na borda. O número de pontos que se acende representa quantas combinações aquele ingrediente ainda tem. Lembre-se disso.", 
				"当一种原料添加到坩埚中，亮点会出现在锅的边缘上。亮点的数量表示此材料还剩下多少搅拌组合。别忘了哦。", 
				"當一種原料添加到坩堝中，亮點會出現在鍋的邊緣上。亮點的數量表示此材料還剩下多少攪拌組合。別忘了哦。", 
				"Когда ингредиент добавляется в котел, на нем зажигаются огоньки. Количество огоньков показывает как много комбинаций может получиться из ингредиента. Запомни это."				 ));
			Rows.Add(
				new GameRow(
				"tips_tricks_4", 
				"Pay attention to the water when a second ingredient is added to the cauldron. Does it turn red? You've already tried that combination.", 
				"Ponle atención al agua cuando añadas el segundo ingrediente al caldero. ¿Cambia de color a rojo? Eso significa que ya hiciste esa combinación antes.", 
				"Preste atenção na água quando o segundo ingrediente é adicionado ao caldeirão. A cor muda para vermelho? Você já tentou fazer essa combinação.", 
				"当第二种材料添加到坩埚中时注意水的颜色。它变红了吗？你已经尝试过这种组合了。", 
				"當第二種材料添加到坩堝中時注意水的顏色。它變紅了嗎？你已經嘗試過這種組合了。", 
				"Обращай внимание на воду, когда добавляешь второй ингредиент в котел. Она становиться красной? Это значит, что ты уже пробовал эту комбинацию."				 ));
			Rows.Add(
				new GameRow(
				"tips_tricks_5", 
				"Want to unlock the next book for free? Collect all the Ingredients & Creations in the prior book.", 
				"¿Quieres desbloquear el siguiente libro gratis? Consigue todos los ingredientes y creaciones en el libro anterior.", 
				"Quer desbloquear o próximo livro de graça? Colete todos os Ingredientes e Criações no livro anterior.", 
				"想要免费解锁下一本书吗？集齐所有前面书籍中的原料与创造物。", 
				"想要免費解鎖下一本書嗎？集齊所有前面書籍中的原料與創造物。", 
				"Хочешь открыть следующую книгу бесплатно? Собери все ингредиенты и творения в своей книге."				 ));
			// Index 63. The \" escapes put literal double quotes around the quoted phrase. The
			// Traditional Chinese text uses typographic quotes instead, and the Russian text has
			// none.
			Rows.Add(
				new GameRow(
				"tips_tricks_6", 
				"Bothered by too many \"failed mixtures\"? Don't be. Those things build something interesting.", 
				"¿Estás cansado de muchas \"mezclas fallidas\"? No te preocupes. Esas cosas extrañas arman algo interesante.", 
				"Cansado de muitas \"misturas falhas\"? Não se preocupe. Essas coisas se tornam algo interessante.", 
				"太多\"失败的混合物\"？没关系，这些东西会合成有趣的产物。", 
				"太多“失敗的混合物”？沒關係，這些東西會合成有趣的產物。", 
				"Надоели неполучившиеся смеси? Не переживай. Эти вещи могут сделать кое-что интересное."				 ));
			// Index 64, review_prompt. Its three answer rows follow at 65 to 67, in no, later, yes
			// order.
			Rows.Add(
				new GameRow(
				"review_prompt", 
				"Do you love Alchademy? Leave a review on the store", 
				"Si te gustó Alchademy, por favor deja un comentario en la tienda", 
				"Gostou de Alchademy? Deixe um comentário na loja", 
				"喜欢Alchademy吗？请在商店留条评论吧。", 
				"喜歡Alchademy嗎？請在商店留條評論吧。", 
				"Тебе нравится Алхадемия? Оставь отзыв в магазине!"				 ));
			Rows.Add(
				new GameRow(
				"review_prompt_no", 
				"No, I don't want to help", 
				"No quiero ayudar", 
				"Não quero ajuda", 
				"不，我不想帮忙", 
				"不，我不想幫忙", 
				"Нет, я не хочу помогать."				 ));
			Rows.Add(
				new GameRow(
				"review_prompt_later", 
				"Remind me later", 
				"Pregúntame luego", 
				"Lembre-me mais tarde.", 
				"稍后提醒我", 
				"稍後提醒我", 
				"Напомни мне позже."				 ));
			Rows.Add(
				new GameRow(
				"review_prompt_yes", 
				"Of course! ", 
				"¡Claro!", 
				"Claro!", 
				"当然！", 
				"當然！", 
				"Конечно!"				 ));
			Rows.Add(
				new GameRow(
				"prompt_quit_game", 
				"Are you sure you want to close Alchademy?", 
				"¿Estás seguro de que quieras cerrar Alchademy?", 
				"Tem certeza que quer fechar a Alchademy?", 
				"确定要关闭Alchademy吗？", 
				"確定要關閉Alchademy嗎？", 
				"Ты уверен, что хочешь выйти из Алхадемии?"				 ));
			// Index 69, the last row, matching the last rowIds member; after this call Rows.Count
			// is 70.
			Rows.Add(
				new GameRow(
				"str_random", 
				"Random", 
				"Aleatorio", 
				"Aleatório", 
				"随机", 
				"隨機", 
				"Случайный"				 ));
			#endregion
		}
	}
}
