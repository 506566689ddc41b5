/*
 * Supplies the fixed reference data of the domain as static members: two length values, four
 * numeric ownership codes, and several lists of catalogue entries such as categories, ownership
 * forms, activity sections, locations, programs, education forms and durations. Each list is a
 * read-only property whose getter allocates a new array and new element objects on every access,
 * so callers receive independent copies. Entries are keyed by a Guid parsed from a literal at
 * access time and by a numeric Code, which in most lists runs from 1 upward. The ownership
 * constants repeat the Code values of OwnershipList. No member reads another, so no call order is
 * needed.
 */
using System;

namespace Weldavex.Domain
{
    /// <summary>
    /// Константы
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Expected length 12 for the value kind named InnIp. It sits beside InnUlLength, which is
        /// 10, and the two differ, so a string's length alone tells which of the two kinds a value
        /// can be: 12 characters match only this constant, 10 only the other, and any other length,
        /// including 0 for an empty string, matches neither. As a const it is copied into each
        /// caller at compile time, so changing it takes effect in a referencing assembly only after
        /// that assembly is rebuilt.
        /// </summary>
        public const int InnIpLength = 12;
        /// <summary>
        /// Expected length 10 for the value kind named InnUl, the shorter of the pair. Nothing in
        /// this class checks a value against it; it only supplies the number. Both lengths are
        /// public const int, so they can also be used where a constant expression is required, such
        /// as separate case labels, case InnUlLength: and case InnIpLength:, in a switch over a
        /// string's Length.
        /// </summary>
        public const int InnUlLength = 10;

        /// <summary>
        /// Ownership codes 1 to 4 match, one for one, the Code values of the entries in
        /// OwnershipList: OwnershipOther is 1 and matches the entry named Иное. Equal numbers let a
        /// stored Code be compared with a named constant instead of a bare literal. If an entry's
        /// Code in OwnershipList is renumbered, the matching constant here has to change with it,
        /// or comparisons will select the wrong form without any error.
        /// </summary>
        public const int OwnershipOther = 1;
        /// <summary>
        /// Equals the Code of the OwnershipList entry Государственная собственность. Like the other
        /// ownership constants it is a plain int, not an enum, so any int, including 0, negatives
        /// or values above 4, can be passed where an ownership code is expected. Only 1 to 4 have a
        /// matching entry in OwnershipList.
        /// </summary>
        public const int OwnershipGovernment = 2;
        /// <summary>
        /// Equals the Code of the OwnershipList entry Муниципальная собственность. As a worked
        /// example, a search for the entry whose Code equals OwnershipMunicipal walks the
        /// four-entry array and stops at the third element, index 2, because the Codes there run 1,
        /// 2, 3, 4 in array order.
        /// </summary>
        public const int OwnershipMunicipal = 3;
        /// <summary>
        /// Equals the Code of the OwnershipList entry Частная собственность, the last of the four.
        /// The four constants hold consecutive values with no gaps and no duplicates, so the
        /// largest valid ownership code is 4 and the number of forms equals the highest constant.
        /// </summary>
        public const int OwnershipPrivate = 4;

        /// <summary>
        /// Список категорий
        /// </summary>
        public static Category[] CategoryList
        {
            // The getter has a full body that builds the array anew. It does not return a stored
            // field. Every read of CategoryList therefore runs the array initializer again and
            // returns a new array holding new Category objects. Two reads never return the same
            // reference, and changing an element taken from one read leaves the next read
            // unchanged. The same holds for every list property in this class. The price is one
            // array allocation, plus one object and one Guid parse per element, on every access.
            get
            {
                // Two entries, with Codes 1 and 2, named Руководители and Специалисты. Each entry
                // gets Id, Code and Name through an object initializer on a target-typed new (),
                // so the element type comes from the array type Category[]. Any other property of
                // Category keeps whatever value its own declaration gives it.
                return new Category[]
                {
                    new ()
                    {
                        // Guid.Parse accepts this hyphenated 32-hex-digit form regardless of
                        // letter case and throws FormatException for a malformed literal. A typo
                        // in any Id here would therefore compile and then raise an exception on
                        // every read of the property. The two Category Ids share no pattern, so an
                        // entry's Id cannot be derived from its Code; the literal is the only
                        // source.
                        Id = Guid.Parse("15F5B4BF-AA1D-4141-9EFA-F852CA0AE2E3"),    
                        Code = 1,
                        Name = "Руководители"
                    },
                    new ()
                    {
                        Id = Guid.Parse("2F1D157A-B519-4415-9E68-CF8D6390208A"),
                        Code = 2,
                        Name = "Специалисты"
                    }
                };
            }
        }

        /// <summary>
        /// Список форм собственности
        /// </summary>
        public static Ownership[] OwnershipList
        {
            // Builds a fresh four-element array on each read, as CategoryList does. The array
            // order follows Code upward from 1 to 4, so in this list the element at index i has
            // Code i + 1: index 0 is Иное with Code 1, and index 3 is Частная собственность with
            // Code 4. Code that relies on that index relation depends on the order kept here.
            get
            {
                // Entries pair a Name with the same Code held by the ownership constants at the
                // top of the class: 1 Иное, 2 Государственная собственность, 3 Муниципальная
                // собственность, 4 Частная собственность. Nothing ties this list to those
                // constants except the equal numbers. An entry added here without a matching
                // constant would compile without any warning.
                return new Ownership[]
                {
                    new ()
                    {
                        // Each Ownership Id is a separate literal parsed on every access. The four
                        // Ids differ from each other and from the Category Ids, so an Id alone
                        // picks out one entry across both lists. Code and Id are two separate keys
                        // on each entry.
                        Id = Guid.Parse("19E2CA50-E340-46CE-8243-C08AA34A3259"),
                        Code = 1,
                        Name = "Иное"
                    },
                    new ()
                    {
                        Id = Guid.Parse("FFFAEF3D-18E9-4F97-AD8B-1BE4CDA094F4"),
                        Code = 2,
                        Name = "Государственная собственность"
                    },
                    new ()
                    {
                        Id = Guid.Parse("2B65F14A-1794-4BE0-A322-9D1F17A0FDCB"),
                        Code = 3,
                        Name = "Муниципальная собственность"
                    },
                    new ()
                    {
                        Id = Guid.Parse("0AA05E56-3257-40BF-AFC9-3CEFD64C7397"),
                        Code = 4,
                        Name = "Частная собственность"
                    }
                };
            }
        }

        /// <summary>
        /// Список видов деятельности ОКВЭД
        /// </summary>
        public static Activity[] ActivityList
        {
            // Returns a new 88-element array on every read, as the other list getters do. With 88
            // entries this is the largest list in the class, costing 88 objects and 88 Guid parses
            // per call. A caller that reads the property many times in a loop pays that cost each
            // time unless it keeps its own copy.
            get
            {
                // Each Activity carries Chapter, Code, Okved and Name. Code runs from 1 to 88
                // without gaps in array order. Okved is a two-character string that skips values:
                // there is no 04, 34, 40, 44, 48, 54, 57, 67, 76, 83 or 89. Code is therefore a
                // running number, not the Okved value read as an integer. For example, Добыча угля
                // has Okved 05 but Code 4, and the last entry has Okved 99 and Code 88. Equal
                // Chapter values sit next to each other, from Раздел A through Раздел U.
                return new Activity[]
                {
                    new()
                    {
                        // In every Activity entry, the last two characters of the Id string equal
                        // its Okved value, so 0C01 pairs with 01 and 0C99 with 99. The rest of the
                        // string is the same across the list. The Ids are still parsed and
                        // compared as ordinary Guids; the match with Okved is only a feature of
                        // the literals as written. A new entry keeps that match only if its Id is
                        // written the same way.
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C01"),
                        Chapter = "Раздел A",
                        Code = 1,
                        Okved = "01",
                        Name = "Растениеводство и животноводство, охота и предоставление соответствующих услуг в этих областях"

                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C02"),
                        Chapter = "Раздел A",
                        Code = 2,
                        Okved = "02",
                        Name = "Лесоводство и лесозаготовки"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C03"),
                        Chapter = "Раздел A",
                        Code = 3,
                        Okved = "03",
                        Name = "Рыболовство и рыбоводство"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C05"),
                        Chapter = "Раздел B",
                        Code = 4,
                        Okved = "05",
                        Name = "Добыча угля"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C06"),
                        Chapter = "Раздел B",
                        Code = 5,
                        Okved = "06",
                        Name = "Добыча нефти и природного газа"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C07"),
                        Chapter = "Раздел B",
                        Code = 6,
                        Okved = "07",
                        Name = "Добыча металлических руд"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C08"),
                        Chapter = "Раздел B",
                        Code = 7,
                        Okved = "08",
                        Name = "Добыча прочих полезных ископаемых"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C09"),
                        Chapter = "Раздел B",
                        Code = 8,
                        Okved = "09",
                        Name = "Предоставление услуг в области добычи полезных ископаемых"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C10"),
                        Chapter = "Раздел C",
                        Code = 9,
                        Okved = "10",
                        Name = "Производство пищевых продуктов"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C11"),
                        Chapter = "Раздел C",
                        Code = 10,
                        Okved = "11",
                        Name = "Производство напитков"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C12"),
                        Chapter = "Раздел C",
                        Code = 11,
                        Okved = "12",
                        Name = "Производство табачных изделий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C13"),
                        Chapter = "Раздел C",
                        Code = 12,
                        Okved = "13",
                        Name = "Производство текстильных изделий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C14"),
                        Chapter = "Раздел C",
                        Code = 13,
                        Okved = "14",
                        Name = "Производство одежды"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C15"),
                        Chapter = "Раздел C",
                        Code = 14,
                        Okved = "15",
                        Name = "Производство кожи и изделий из кожи"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C16"),
                        Chapter = "Раздел C",
                        Code = 15,
                        Okved = "16",
                        Name = "Обработка древесины и производство изделий из дерева и пробки, кроме мебели, производство изделий из соломки и материалов для плетения"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C17"),
                        Chapter = "Раздел C",
                        Code = 16,
                        Okved = "17",
                        Name = "Производство бумаги и бумажных изделий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C18"),
                        Chapter = "Раздел C",
                        Code = 17,
                        Okved = "18",
                        Name = "Деятельность полиграфическая и копирование носителей информации"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C19"),
                        Chapter = "Раздел C",
                        Code = 18,
                        Okved = "19",
                        Name = "Производство кокса и нефтепродуктов"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C20"),
                        Chapter = "Раздел C",
                        Code = 19,
                        Okved = "20",
                        Name = "Производство химических веществ и химических продуктов"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C21"),
                        Chapter = "Раздел C",
                        Code = 20,
                        Okved = "21",
                        Name = "Производство лекарственных средств и материалов, применяемых в медицинских целях и ветеринарии"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C22"),
                        Chapter = "Раздел C",
                        Code = 21,
                        Okved = "22",
                        Name = "Производство резиновых и пластмассовых изделий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C23"),
                        Chapter = "Раздел C",
                        Code = 22,
                        Okved = "23",
                        Name = "Производство прочей неметаллической минеральной продукции"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C24"),
                        Chapter = "Раздел C",
                        Code = 23,
                        Okved = "24",
                        Name = "Производство металлургическое"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C25"),
                        Chapter = "Раздел C",
                        Code = 24,
                        Okved = "25",
                        Name = "Производство готовых металлических изделий, кроме машин и оборудования"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C26"),
                        Chapter = "Раздел C",
                        Code = 25,
                        Okved = "26",
                        Name = "Производство компьютеров, электронных и оптических изделий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C27"),
                        Chapter = "Раздел C",
                        Code = 26,
                        Okved = "27",
                        Name = "Производство электрического оборудования"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C28"),
                        Chapter = "Раздел C",
                        Code = 27,
                        Okved = "28",
                        Name = "Производство машин и оборудования, не включенных в другие группировки"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C29"),
                        Chapter = "Раздел C",
                        Code = 28,
                        Okved = "29",
                        Name = "Производство автотранспортных средств, прицепов и полуприцепов"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C30"),
                        Chapter = "Раздел C",
                        Code = 29,
                        Okved = "30",
                        Name = "Производство прочих транспортных средств и оборудования"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C31"),
                        Chapter = "Раздел C",
                        Code = 30,
                        Okved = "31",
                        Name = "Производство мебели"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C32"),
                        Chapter = "Раздел C",
                        Code = 31,
                        Okved = "32",
                        Name = "Производство прочих готовых изделий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C33"),
                        Chapter = "Раздел C",
                        Code = 32,
                        Okved = "33",
                        Name = "Ремонт и монтаж машин и оборудования"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C35"),
                        Chapter = "Раздел D",
                        Code = 33,
                        Okved = "35",
                        Name = "Обеспечение электрической энергией, газом и паром; кондиционирование воздуха"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C36"),
                        Chapter = "Раздел E",
                        Code = 34,
                        Okved = "36",
                        Name = "Забор, очистка и распределение воды"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C37"),
                        Chapter = "Раздел E",
                        Code = 35,
                        Okved = "37",
                        Name = "Сбор и обработка сточных вод"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C38"),
                        Chapter = "Раздел E",
                        Code = 36,
                        Okved = "38",
                        Name = "Сбор, обработка и утилизация отходов; обработка вторичного сырья"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C39"),
                        Chapter = "Раздел E",
                        Code = 37,
                        Okved = "39",
                        Name = "Предоставление услуг в области ликвидации последствий загрязнений и прочих услуг, связанных с удалением отходов"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C41"),
                        Chapter = "Раздел F",
                        Code = 38,
                        Okved = "41",
                        Name = "Строительство зданий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C42"),
                        Chapter = "Раздел F",
                        Code = 39,
                        Okved = "42",
                        Name = "Строительство инженерных сооружений"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C43"),
                        Chapter = "Раздел F",
                        Code = 40,
                        Okved = "43",
                        Name = "Работы строительные специализированные"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C45"),
                        Chapter = "Раздел G",
                        Code = 41,
                        Okved = "45",
                        Name = "Торговля оптовая и розничная автотранспортными средствами и мотоциклами и их ремонт"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C46"),
                        Chapter = "Раздел G",
                        Code = 42,
                        Okved = "46",
                        Name = "Торговля оптовая, кроме оптовой торговли автотранспортными средствами и мотоциклами"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C47"),
                        Chapter = "Раздел G",
                        Code = 43,
                        Okved = "47",
                        Name = "Торговля розничная, кроме торговли автотранспортными средствами и мотоциклами"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C49"),
                        Chapter = "Раздел H",
                        Code = 44,
                        Okved = "49",
                        Name = "Деятельность сухопутного и трубопроводного транспорта"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C50"),
                        Chapter = "Раздел H",
                        Code = 45,
                        Okved = "50",
                        Name = "Деятельность водного транспорта"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C51"),
                        Chapter = "Раздел H",
                        Code = 46,
                        Okved = "51",
                        Name = "Деятельность воздушного и космического транспорта"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C52"),
                        Chapter = "Раздел H",
                        Code = 47,
                        Okved = "52",
                        Name = "Складское хозяйство и вспомогательная транспортная деятельность"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C53"),
                        Chapter = "Раздел H",
                        Code = 48,
                        Okved = "53",
                        Name = "Деятельность почтовой связи и курьерская деятельность"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C55"),
                        Chapter = "Раздел I",
                        Code = 49,
                        Okved = "55",
                        Name = "Деятельность по предоставлению мест для временного проживания"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C56"),
                        Chapter = "Раздел I",
                        Code = 50,
                        Okved = "56",
                        Name = "Деятельность по предоставлению продуктов питания и напитков"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C58"),
                        Chapter = "Раздел J",
                        Code = 51,
                        Okved = "58",
                        Name = "Деятельность издательская"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C59"),
                        Chapter = "Раздел J",
                        Code = 52,
                        Okved = "59",
                        Name = "Производство кинофильмов, видеофильмов и телевизионных программ, издание звукозаписей и нот"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C60"),
                        Chapter = "Раздел J",
                        Code = 53,
                        Okved = "60",
                        Name = "Деятельность в области телевизионного и радиовещания"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C61"),
                        Chapter = "Раздел J",
                        Code = 54,
                        Okved = "61",
                        Name = "Деятельность в сфере телекоммуникаций"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C62"),
                        Chapter = "Раздел J",
                        Code = 55,
                        Okved = "62",
                        Name = "Разработка компьютерного программного обеспечения, консультационные услуги в данной области и другие сопутствующие услуги"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C63"),
                        Chapter = "Раздел J",
                        Code = 56,
                        Okved = "63",
                        Name = "Деятельность в области информационных технологий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C64"),
                        Chapter = "Раздел K",
                        Code = 57,
                        Okved = "64",
                        Name = "Деятельность по предоставлению финансовых услуг, кроме услуг по страхованию и пенсионному обеспечению"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C65"),
                        Chapter = "Раздел K",
                        Code = 58,
                        Okved = "65",
                        Name = "Страхование, перестрахование, деятельность негосударственных пенсионных фондов, кроме обязательного социального обеспечения"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C66"),
                        Chapter = "Раздел K",
                        Code = 59,
                        Okved = "66",
                        Name = "Деятельность вспомогательная в сфере финансовых услуг и страхования"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C68"),
                        Chapter = "Раздел L",
                        Code = 60,
                        Okved = "68",
                        Name = "Операции с недвижимым имуществом"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C69"),
                        Chapter = "Раздел M",
                        Code = 61,
                        Okved = "69",
                        Name = "Деятельность в области права и бухгалтерского учета"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C70"),
                        Chapter = "Раздел M",
                        Code = 62,
                        Okved = "70",
                        Name = "Деятельность головных офисов; консультирование по вопросам управления"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C71"),
                        Chapter = "Раздел M",
                        Code = 63,
                        Okved = "71",
                        Name = "Деятельность в области архитектуры и инженерно-технического проектирования; технических испытаний, исследований и анализа"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C72"),
                        Chapter = "Раздел M",
                        Code = 64,
                        Okved = "72",
                        Name = "Научные исследования и разработки"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C73"),
                        Chapter = "Раздел M",
                        Code = 65,
                        Okved = "73",
                        Name = "Деятельность рекламная и исследование конъюнктуры рынка"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C74"),
                        Chapter = "Раздел M",
                        Code = 66,
                        Okved = "74",
                        Name = "Деятельность профессиональная научная и техническая прочая"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C75"),
                        Chapter = "Раздел M",
                        Code = 67,
                        Okved = "75",
                        Name = "Деятельность ветеринарная"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C77"),
                        Chapter = "Раздел N",
                        Code = 68,
                        Okved = "77",
                        Name = "Аренда и лизинг"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C78"),
                        Chapter = "Раздел N",
                        Code = 69,
                        Okved = "78",
                        Name = "Деятельность по трудоустройству и подбору персонала"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C79"),
                        Chapter = "Раздел N",
                        Code = 70,
                        Okved = "79",
                        Name = "Деятельность туристических агентств и прочих организаций, предоставляющих услуги в сфере туризма"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C80"),
                        Chapter = "Раздел N",
                        Code = 71,
                        Okved = "80",
                        Name = "Деятельность по обеспечению безопасности и проведению расследований"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C81"),
                        Chapter = "Раздел N",
                        Code = 72,
                        Okved = "81",
                        Name = "Деятельность по обслуживанию зданий и территорий"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C82"),
                        Chapter = "Раздел N",
                        Code = 73,
                        Okved = "82",
                        Name = "Деятельность административно-хозяйственная, вспомогательная деятельность по обеспечению функционирования организации, деятельность по предоставлению прочих вспомогательных услуг для бизнеса"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C84"),
                        Chapter = "Раздел O",
                        Code = 74,
                        Okved = "84",
                        Name = "Деятельность органов государственного управления по обеспечению военной безопасности, обязательному социальному обеспечению"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C85"),
                        Chapter = "Раздел P",
                        Code = 75,
                        Okved = "85",
                        Name = "Образование"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C86"),
                        Chapter = "Раздел Q",
                        Code = 76,
                        Okved = "86",
                        Name = "Деятельность в области здравоохранения"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C87"),
                        Chapter = "Раздел Q",
                        Code = 77,
                        Okved = "87",
                        Name = "Деятельность по уходу с обеспечением проживания"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C88"),
                        Chapter = "Раздел Q",
                        Code = 78,
                        Okved = "88",
                        Name = "Предоставление социальных услуг без обеспечения проживания"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C90"),
                        Chapter = "Раздел R",
                        Code = 79,
                        Okved = "90",
                        Name = "Деятельность творческая, деятельность в области искусства и организации развлечений"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C91"),
                        Chapter = "Раздел R",
                        Code = 80,
                        Okved = "91",
                        Name = "Деятельность библиотек, архивов, музеев и прочих объектов культуры"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C92"),
                        Chapter = "Раздел R",
                        Code = 81,
                        Okved = "92",
                        Name = "Деятельность по организации и проведению азартных игр и заключению пари, по организации и проведению лотерей"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C93"),
                        Chapter = "Раздел R",
                        Code = 82,
                        Okved = "93",
                        Name = "Деятельность в области спорта, отдыха и развлечений"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C94"),
                        Chapter = "Раздел S",
                        Code = 83,
                        Okved = "94",
                        Name = "Деятельность общественных организаций"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C95"),
                        Chapter = "Раздел S",
                        Code = 84,
                        Okved = "95",
                        Name = "Ремонт компьютеров, предметов личного потребления и хозяйственно-бытового назначения"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C96"),
                        Chapter = "Раздел S",
                        Code = 85,
                        Okved = "96",
                        Name = "Деятельность по предоставлению прочих персональных услуг"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C97"),
                        Chapter = "Раздел T",
                        Code = 86,
                        Okved = "97",
                        Name = "Деятельность домашних хозяйств с наемными работниками"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C98"),
                        Chapter = "Раздел T",
                        Code = 87,
                        Okved = "98",
                        Name = "Деятельность недифференцированная частных домашних хозяйств по производству товаров и предоставлению услуг для собственного потребления"
                    },
                    new()
                    {
                        Id = Guid.Parse("FB7CB3FB-E9BE-78FC-D772-9AB88AF40C99"),
                        Chapter = "Раздел U",
                        Code = 88,
                        Okved = "99",
                        Name = "Деятельность экстерриториальных организаций и органов"
                    },
                };
            }
        }

        /// <summary>
        /// Список регионов
        /// </summary>
        public static Location[] LocationList
        {
            // Like the other getters, it rebuilds the array on each read. The array holds 36
            // entries and is not sorted by Code. Новосибирск, with Code 45, comes first, then
            // Codes 2 to 35 in order, and the final entry, Не НСО, has Code 46. Array index and
            // Code do not line up here: index 0 has Code 45 and index 1 has Code 2. No entry uses
            // Code 1 or Codes 36 to 44.
            get
            {
                // The entries fall into three groups by position. First come five named places,
                // with Codes 45 and 2 to 5. Next come thirty entries whose Names end in район,
                // with Codes 6 to 35. Last is one entry, Не НСО, with Code 46. Each Code appears
                // once in this list, so a lookup by Code finds at most one entry here, but Code 45
                // also appears in every entry of Districts.
                return new Location[]
                {                    
                    new ()
                    {
                        // The Id here for Новосибирск differs from the first Districts Id only in
                        // its second character, 1B against 1A. The two are therefore distinct
                        // Guids. No Id in this list equals any Id in Districts, so matching by Id
                        // never pairs an entry of one list with an entry of the other.
                        Id = Guid.Parse("1B2864D8-B614-4573-A481-A627738B299B"),                        
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("9A0608A0-A8B3-4A9F-871E-E14A8619BE6D"),  
                        Code = 2,
                        Name = "Бердск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("48CDD508-4E44-4188-B7BB-F296B6DCA344"),  
                        Code = 3,
                        Name = "Искитим"
                    },
                    new ()
                    {
                        Id = Guid.Parse("E48186CD-6FA8-4630-8907-BB05A6729C62"),  
                        Code = 4,
                        Name = "Кольцово"
                    },
                    new ()
                    {
                        Id = Guid.Parse("C3452B4A-C36B-40DB-8EBF-4E9CFF31183A"),  
                        Code = 5,
                        Name = "Обь"
                    },
                    new ()
                    {
                        Id = Guid.Parse("F35F9078-20D7-48E2-B9ED-3B4BCC1B17A5"),
                        Code = 6,
                        Name = "Баганский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("CADBD69D-C8B7-4033-9405-31314B0F9485"),
                        Code = 7,
                        Name = "Барабинский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("1DA6885E-88E0-4DE0-A014-5FA15FF15979"),
                        Code = 8,
                        Name = "Болотнинский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("51769A6D-060C-4724-A164-D6E3D54149B1"),
                        Code = 9,
                        Name = "Венгеровский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("4E983238-1988-48AE-A7AA-B7788A71FEA9"),
                        Code = 10,
                        Name = "Доволенский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("A2F313D4-5C74-4ED6-8881-6A8CF4446B2B"),
                        Code = 11,
                        Name = "Здвинский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("C772FC87-E4C8-4390-A74E-B471A5077E69"),
                        Code = 12,
                        Name = "Искитимский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("4FC3F8FB-0273-4CB8-86A4-5E7D36C121A8"),
                        Code = 13,
                        Name = "Карасукский район"
                    },                    
                    new ()
                    {
                        Id = Guid.Parse("1BAD19DE-FF8B-42F7-A626-2DB8E2246A93"),
                        Code = 14,
                        Name = "Каргатский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("3DE97369-1C6E-4AE7-BC84-69F14FC7BE4F"),
                        Code = 15,
                        Name = "Колыванский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("330AF956-FA13-44F1-BBAF-DD9A589B6319"),
                        Code = 16,
                        Name = "Коченевский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("C73D5D7A-79BE-4011-A9DE-55D9AA1160E9"),
                        Code = 17,
                        Name = "Кочковский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("B121E16F-C204-4226-A82C-E14ECEF106CB"),
                        Code = 18,
                        Name = "Краснозерский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("18235E98-0280-4AA9-B74B-87BE9078AD17"),
                        Code = 19,
                        Name = "Куйбышевский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("10080D54-BAFF-41ED-94B6-257D1AC40FBC"),
                        Code = 20,
                        Name = "Купинский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("3727B863-D3E5-4D73-89D7-B0FD2DB85857"),
                        Code = 21,
                        Name = "Кыштовский район"
                    },                                        
                    new ()
                    {
                        Id = Guid.Parse("5B975709-0CC9-41C6-931A-B773312FF65B"),
                        Code = 22,
                        Name = "Маслянинский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("F734A7BA-D18F-4CDC-A3DF-810E59B81D64"),
                        Code = 23,
                        Name = "Мошковский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("DD5C3A19-8678-45D4-94DB-DEA24070370A"),
                        Code = 24,
                        Name = "Новосибирский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("CFAC6BA5-F7FE-4319-95D2-864137602FF1"),
                        Code = 25,
                        Name = "Ордынский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("BE956AF1-2731-4570-8721-550725893E78"),
                        Code = 26,
                        Name = "Северный район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("B80F43ED-7B49-49F8-AFCF-B9991F87E0D5"),
                        Code = 27,
                        Name = "Сузунский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("DC520F3E-238F-4151-BA8A-4660DD26FA05"),
                        Code = 28,
                        Name = "Татарский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("5168E1D4-BD7E-4001-B2D1-8ADA406B983A"),
                        Code = 29,
                        Name = "Тогучинский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("BB94CA81-A18B-4ACB-856A-18D44F1B5194"),
                        Code = 30,
                        Name = "Убинский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("4A80A75D-A9B4-450D-84F4-7B209431934A"),
                        Code = 31,
                        Name = "Усть-Таркский район"
                    },    
                    new ()
                    {
                        Id = Guid.Parse("0E6A73F1-9AF4-4F31-B655-E1708261624C"),
                        Code = 32,
                        Name = "Чановский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("AD2AE5ED-5C99-4964-817F-8139FD8F91D3"),
                        Code = 33,
                        Name = "Черепановский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("AFAB252F-EE80-41AE-93E0-1291A744A324"),
                        Code = 34,
                        Name = "Чистоозерный район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("7013EFBF-309C-482A-9C14-7F11D55DFB07"),
                        Code = 35,
                        Name = "Чулымский район"
                    },
                    new ()
                    {
                        Id = Guid.Parse("75F2C0B6-F971-4857-8B9A-38D730CA1662"),
                        Code = 46,
                        Name = "Не НСО"
                    }
                };
            }
        }

        /// <summary>
        /// Список районов
        /// </summary>
        public static Location[] Districts
        {
            // Rebuilds a nine-element array on each read. Every entry has Code 45 and Name
            // Новосибирск, the same pair as the first entry of LocationList. Within this list,
            // Code and Name cannot tell entries apart; only Id does. A search by Code 45 here
            // finds all nine, and a search that stops at the first match returns the entry whose
            // Id starts with 1A.
            get
            {
                // The nine Ids differ only in their first hex digit, 1 through 9, and share the
                // remaining characters, so they are nine distinct Guids. Array order follows that
                // digit, so index i holds the Id whose first character is i + 1. For example,
                // index 4 holds the Id beginning 5A2864D8.
                return new Location[]
                {
                    new ()
                    {
                        // Guid.Parse turns these literals into nine values that are unequal to one
                        // another and to every LocationList Id. Joining Districts to LocationList
                        // by Id therefore finds no matches. Joining them by Code 45 pairs all nine
                        // with the single Новосибирск entry of LocationList.
                        Id = Guid.Parse("1A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("2A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("3A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("4A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("5A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("6A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("7A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("8A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                    new ()
                    {
                        Id = Guid.Parse("9A2864D8-B614-4573-A481-A627738B299B"),
                        Code = 45,
                        Name = "Новосибирск"
                    },
                };
            }
        }

        /// <summary>
        /// Список типовых программ
        /// </summary>
        public static Program[] ProgramList
        {
            // Rebuilds a 28-element array on each read. Unlike the other lists, each Program entry
            // is given TopicId, Code, Topic and Name, and no Id is assigned. Code is the only key
            // here that differs from entry to entry.
            get
            {
                // Codes run from 1 to 4 and then from 6 to 29; no entry uses Code 5. Code and
                // array index therefore line up only for the first four entries; from the fifth
                // entry on, the index is Code minus 2. For example, Code 9, Безопасные методы и
                // приемы выполнения работ на высоте, sits at index 7. Topic names the group an
                // entry belongs to and repeats across all 24 entries labelled Программа В.
                return new Program[]
                {
                    new()
                    {
                        // Entries of the same Topic share one TopicId, so it does not pick out a
                        // single entry. The five Topic values map to five TopicIds: 0C03 for
                        // Первая помощь, 0C04 for Использование СИЗ, 0C00 for Программа А, 0C01
                        // for Программа Б, and 0C02 for all 24 entries of Программа В. Grouping by
                        // TopicId yields five groups, of sizes 1, 1, 1, 1 and 24. Array order does
                        // not follow the TopicId ending, since 0C03 comes first.
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C03"),
                        Code = 1,
                        Topic = "Первая помощь",
                        Name = "Оказание первой помощи пострадавшим"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C04"),
                        Code = 2,
                        Topic = "Использование СИЗ",
                        Name = "Использование (применение) средств индивидуальной защиты"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C00"),
                        Code = 3,
                        Topic = "Программа А",
                        Name = "Общие вопросы охраны труда и функционирования системы управления охраной труда"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C01"),
                        Code = 4,
                        Topic = "Программа Б",
                        Name = "Безопасные методы и приемы выполнения работ при воздействии вредных и (или) опасных производственных факторов, источников опасности, идентифицированных в рамках специальной оценки условий труда и оценки профессиональных рисков"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 6,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения земляных работ"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 7,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения ремонтных, монтажных и демонтажных работ зданий и сооружений"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 8,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения работ при размещении, монтаже, техническом обслуживании и ремонте технологического оборудования (включая технологическое оборудование)"
                    },                    
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 9,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения работ на высоте"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 10,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения пожароопасных работ"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 11,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения работ в ограниченных и замкнутых пространствах (ОЗП)"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 12,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения строительных работ, в том числе: - окрасочные работы - электросварочные и газосварочные работы"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 13,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения работ, связанных с опасностью воздействия сильнодействующих и ядовитых веществ"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 14,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения газоопасных работ"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 15,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения огневых работ"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 16,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения работ, связанные с эксплуатацией подъемных сооружений"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 17,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения работ, связанные с эксплуатацией тепловых энергоустановок"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 18,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения работ в электроустановках"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 19,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы выполнения работ, связанные с эксплуатацией сосудов, работающих под избыточным давлением"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 20,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы обращения с животными"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 21,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы при выполнении водолазных работ"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 22,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы работ по поиску, идентификации, обезвреживанию и уничтожению взрывоопасных предметов"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 23,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы работ в непосредственной близости от полотна или проезжей части эксплуатируемых автомобильных и железных дорог"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 24,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы работ, на участках с патогенным заражением почвы"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 25,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы работ по валке леса в особо опасных условиях"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 26,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы работ по перемещению тяжеловесных и крупногабаритных грузов при отсутствии машин соответствующей грузоподъемности и разборке покосившихся и опасных (неправильно уложенных) штабелей круглых лесоматериалов"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 27,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы работ с радиоактивными веществами и источниками ионизирующих излучений"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 28,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы работ с ручным инструментом, в том числе с пиротехническим"
                    },
                    new()
                    {
                        TopicId =  Guid.Parse("FB7CB3AD-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 29,
                        Topic = "Программа В",
                        Name = "Безопасные методы и приемы работ в театрах"
                    },
                };
            }
        }
        /// <summary>
        /// Список форм обучения
        /// </summary>
        public static EducationForm[] EducationFormList
        {
            // Rebuilds a three-element array on each read. Codes are 1, 2 and 3 in array order, so
            // the entry at index i has Code i + 1: очная is 1, заочная is 2, and очно-заочная is
            // 3.
            get
            {
                // Each EducationForm gets only Id, Code and Name. These Names start with a
                // lower-case letter, unlike the capitalised Names in the other lists. Any display
                // or case-sensitive comparison sees them exactly as written here.
                return new EducationForm[]
                {
                    new ()
                    {
                        // The three Ids differ only in their last two characters, 0C00, 0C01 and
                        // 0C02. Their first group, FB7CB3AB, differs from the first groups used in
                        // ActivityList, ProgramList and DurationList. These Ids therefore match no
                        // Id or TopicId elsewhere in the class, even though their endings look
                        // alike.
                        Id = Guid.Parse("FB7CB3AB-E9BE-78FC-D772-9AB88AF40C00"),                        
                        Code = 1,
                        Name = "очная"
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AB-E9BE-78FC-D772-9AB88AF40C01"),
                        Code = 2,
                        Name = "заочная"
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AB-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 3,
                        Name = "очно-заочная"
                    }
                };
            }
        }

        /// <summary>
        /// Список продолжительностей обучения
        /// </summary>
        public static Duration[] DurationList
        {
            // Rebuilds an eleven-element array on each read. Code runs from 1 to 11 in array
            // order, and Hours rises with every step, so sorting by Code or by Hours gives the
            // same order. The entry at index i has Code i + 1.
            get
            {
                // Each Duration pairs a display Name with a numeric Hours. In the first ten
                // entries, the number in Name equals Hours, from 5 ч with 5 up to 72 ч with 72.
                // The last entry, более 72 ч, has no upper bound in its Name and stores Hours 73,
                // one above the entry before it. A test Hours > 72 therefore selects only that
                // entry, and a sum or average over Hours counts it as exactly 73 hours.
                return new Duration[]
                {
                    new ()
                    {
                        // These Ids share the first group FB7CB3AC and differ only in their last
                        // two characters, running from 0C00 and 0C01 on to 0C10 in array order.
                        // The first group keeps them apart from the EducationForm Ids, whose
                        // endings 0C00 to 0C02 repeat the first three used here. Each Id is parsed
                        // anew on every read, as in the other lists.
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C00"),                        
                        Code = 1,
                        Name = "5 ч",
                        Hours = 5
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C01"),
                        Code = 2,
                        Name = "8 ч",
                        Hours = 8
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C02"),
                        Code = 3,
                        Name = "14 ч",
                        Hours = 14
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C03"),
                        Code = 4,
                        Name = "16 ч",
                        Hours = 16
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C04"),
                        Code = 5,
                        Name = "20 ч",
                        Hours = 20
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C05"),
                        Code = 6,
                        Name = "22 ч",
                        Hours = 22
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C06"),
                        Code = 7,
                        Name = "24 ч",
                        Hours = 24
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C07"),
                        Code = 8,
                        Name = "32 ч",
                        Hours = 32
                    },                    
                   new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C08"),
                        Code = 9,
                        Name = "40 ч",
                        Hours = 40
                    },
                      new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C09"),
                        Code = 10,
                        Name = "72 ч",
                        Hours = 72
                    },
                    new ()
                    {
                        Id = Guid.Parse("FB7CB3AC-E9BE-78FC-D772-9AB88AF40C10"),
                        Code = 11,
                        Name = "более 72 ч",
                        Hours = 73
                    }
                };
            }
        }
    }
}
