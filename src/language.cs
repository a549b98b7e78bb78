/*
 * Maps fixed text keys to Turkish and English interface strings and returns the one for the
 * player's current language. A static constructor fills one shared dictionary before first use.
 * Its keys are the values of the public string fields, and each entry is a two-element array with
 * Turkish at index 0 and English at index 1. getWord picks the index from a language choice saved
 * in PlayerPrefs. When nothing is saved, or the saved value matches neither language constant, it
 * falls back to getSystemLangWord, which checks the device language instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static, so there is no instance: the dictionary and every key field are shared by the whole
/// game. The static constructor runs once, the first time any member is touched, for example when
/// levelCats.Start calls getWord.
/// </summary>
public static class language
{
    /// <summary>
    /// Key-to-translations table that getWord and getSystemLangWord read; it is never written after
    /// the static constructor. Static field initializers run before the static constructor body, so
    /// this is already non-null when the Add calls run. The default string comparer is ordinal and
    /// case-sensitive, so "freeStyle" and "freestyle" would be different keys. Looking up a key
    /// that was never added makes the indexer throw KeyNotFoundException.
    /// </summary>
    static Dictionary<string, string[]> words = new Dictionary<string, string[]>();

    //0turkish
    //1english

    //global
    public static string _gamename = "gamename";
    /// <summary>
    /// Only the string value of each field is used as the dictionary key; the field name is never
    /// used. The static constructor reads these values when it runs, so a field given a new value
    /// afterwards points at a key that was never added.
    /// </summary>
    public static string _letscode = "letscode";
    public static string _letsdance = "letsdance";
    public static string _exit = "exit";
    public static string _yes = "yes";
    public static string _no = "no";
    public static string _areyousure = "areyousure";
    public static string _settings = "settings";
    public static string _soundVolume = "soundvolume";
    public static string _musicVolume = "musicvolume";
    public static string _language = "language";

    //categories menu

    public static string _categories = "categories";
    /// <summary>
    /// Category-menu keys. Their Turkish texts contain "\n" so the menu buttons wrap onto two
    /// lines, for example "Temel \n İşlemler".
    /// </summary>
    public static string _fundamentals = "fundamentals";
    public static string _conditions = "conditions";
    public static string _loops = "loops";
    public static string _testyourself = "testyourself";

    //levels
    public static string _fundamentals2 = "fundamentals2";
    /// <summary>
    /// Level-screen counterparts of the category keys. They have the same English text but
    /// single-line Turkish text, which is why each needs its own key.
    /// </summary>
    public static string _conditions2 = "conditions2";
    public static string _loops2 = "loops2";
    public static string _testyourself2 = "testyourself2";
    /// <summary>
    /// levelCats.Start reads this key to fill its title Text component.
    /// </summary>
    public static string _yourProgress = "yourprogress";

    /// <summary>
    /// Declared after the level keys but added in the constructor's global block. Declaration order
    /// has no effect on lookups.
    /// </summary>
    public static string _buy = "buy";
    public static string _boughtDesc = "boughtdesc";



    //codes

    public static string _movement = "movement";
    /// <summary>
    /// Labels for the groups of code commands. The English "Turning" for _directions is the same
    /// tab name that several scene hints quote ("Click the Turning tab"), so renaming one without
    /// the other makes them disagree.
    /// </summary>
    public static string _directions = "directions";
    public static string _mudconditions = "mudconditions";
    public static string _mudloops = "mudloops";


    /// <summary>
    /// Texts for the movement command blocks. The Turkish and English texts are looked up
    /// separately, so both array slots must be kept in step when a label changes.
    /// </summary>
    public static string _start = "start";
    public static string _walk = "walk";
    public static string _run = "run";
    public static string _jump = "jump";
    public static string _useMagic = "usemagic";
    public static string _getonBoat = "getonboat";

    /// <summary>
    /// Turning commands. The scene hints quote their English labels 'Turn Right' and 'Turn Back'
    /// word for word.
    /// </summary>
    public static string _turnleft = "turnleft";
    public static string _turnRight = "turnright";
    public static string _turnBack = "turnback";

    /// <summary>
    /// Condition words and condition subjects. Each is a separate key and gets its own lookup.
    /// </summary>
    public static string _if = "if";
    public static string _then = "then";
    public static string _objectReceived = "objectreceived";
    public static string _enemyFront = "enemyfront";
    public static string _obstacleFront = "obstaclefront";
    public static string _boatonSide = "boatonside";

    /// <summary>
    /// The loop command. It is added in the constructor's conditions block, right after _then.
    /// </summary>
    public static string _repeat = "repeat";

    //other

    public static string _key = "key";
    /// <summary>
    /// Item names and the failure and result messages shown after a run.
    /// </summary>
    public static string _magicBall = "magicball";
    public static string _keepTrying = "keeptrying";
    public static string _lineEndFailedMessage = "lineendfailedmessage";
    public static string _hitTheWall = "hitthewall";
    public static string _hitTheEnemy = "hittheenemy";
    public static string _hitTheObstacle = "hittheobstacle";
    public static string _noCastleKey = "nocastlekey";
    public static string _noPortKey = "noportkey";
    /// <summary>
    /// Star-rating texts come as title/description pairs per star count, six keys in all. Each pair
    /// should be looked up together, for example _twoStarTitle with _twoStarDescription.
    /// </summary>
    public static string _oneStarTitle = "onestartitle";
    public static string _twoStarTitle = "twostartitle";
    public static string _threeStarTitle = "threestartitle";
    public static string _oneStarDescription = "onestardescription";
    public static string _twoStarDescription = "twostardescription";
    public static string _threeStarDescription = "threestardescription";
    /// <summary>
    /// As with every key, its exact string value is what is stored, so callers should pass this
    /// field and not retype the literal.
    /// </summary>
    public static string _wrongCommand = "_wrongommand";


    //descriptions

    public static string _scene1_1Description = "scene1_1description";
    /// <summary>
    /// Per-level hint keys follow the pattern scene&lt;group&gt;_&lt;level&gt;. Some levels have
    /// extra hints with a suffix, such as Stop, Slider, Saha, Key, Key2 and MB.
    /// </summary>
    public static string _scene1_1StopDescription = "scene1_1stopdescription";
    public static string _scene1_2Description = "scene1_2description";
    public static string _scene1_3Description = "scene1_3description";
    public static string _scene1_3SliderDescription = "scene1_3sliderdescription";
    public static string _scene1_4Description = "scene1_4description";
    public static string _scene1_5Description = "scene1_5description";
    public static string _scene1_5SahaDescription = "scene1_5sahadescription";
    public static string _scene1_6Description = "scene1_6description";
    public static string _scene1_7Description = "scene1_7description";
    public static string _scene1_7KeyDescription = "scene1_7keydescription";
    public static string _scene1_7Key2Description = "scene1_7key2description";
    public static string _scene1_8Description = "scene1_8description";
    public static string _scene1_9Description = "scene1_9description";
    public static string _scene1_10Description = "scene1_10description";

    /// <summary>
    /// Group 2 defines keys for levels 1 to 7 and 10 only, plus the MB extra for level 3. A key
    /// built for any other group-2 level has no entry.
    /// </summary>
    public static string _scene2_1Description = "scene2_1description";
    public static string _scene2_2Description = "scene2_2description";
    public static string _scene2_3Description = "scene2_3description";
    public static string _scene2_3MBDescription = "scene2_3mbdescription";
    public static string _scene2_4Description = "scene2_4description";
    public static string _scene2_5Description = "scene2_5description";
    public static string _scene2_6Description = "scene2_6description";
    public static string _scene2_7Description = "scene2_7description";
    public static string _scene2_10Description = "scene2_10description";

    /// <summary>
    /// Group 3 defines one hint key for each level from 1 through 10, with no extra hint keys.
    /// </summary>
    public static string _scene3_1Description = "scene3_1description";
    public static string _scene3_2Description = "scene3_2description";
    public static string _scene3_3Description = "scene3_3description";
    public static string _scene3_4Description = "scene3_4description";
    public static string _scene3_5Description = "scene3_5description";
    public static string _scene3_6Description = "scene3_6description";
    public static string _scene3_7Description = "scene3_7description";
    public static string _scene3_8Description = "scene3_8description";
    public static string _scene3_9Description = "scene3_9description";
    public static string _scene3_10Description = "scene3_10description";

    /// <summary>
    /// Group 4 has a single hint key.
    /// </summary>
    public static string _scene4_1Description = "scene4_1description";

    // break dance figures
    public static string _breakDance = "breakdance";
    /// <summary>
    /// Dance-style names. The value of _freeStyle keeps a capital S, and because the comparer is
    /// case-sensitive it must be matched exactly.
    /// </summary>
    public static string _hipHop = "hiphop";
    public static string _freeStyle = "freeStyle";
    /// <summary>
    /// Numbered figure keys from bd1 to bd33. Some map to descriptive names and others to a generic
    /// "Figure N" text.
    /// </summary>
    public static string _BD1 = "bd1";
    public static string _BD2 = "bd2";
    public static string _BD3 = "bd3";
    public static string _BD4 = "bd4";
    public static string _BD5 = "bd5";
    public static string _BD6 = "bd6";
    public static string _BD7 = "bd7";
    public static string _BD8 = "bd8";
    public static string _BD9 = "bd9";
    public static string _BD10 = "bd10";
    public static string _BD11 = "bd11";
    public static string _BD12 = "bd12";
    public static string _BD13 = "bd13";
    public static string _BD14 = "bd14";
    public static string _BD15 = "bd15";
    public static string _BD16 = "bd16";
    public static string _BD17 = "bd17";
    public static string _BD18 = "bd18";
    public static string _BD19 = "bd19";
    public static string _BD20 = "bd20";
    public static string _BD21 = "bd21";
    public static string _BD22 = "bd22";
    public static string _BD23 = "bd23";
    public static string _BD24 = "bd24";
    public static string _BD25 = "bd25";
    public static string _BD26 = "bd26";
    public static string _BD27 = "bd27";
    public static string _BD28 = "bd28";
    public static string _BD29 = "bd29";
    public static string _BD30 = "bd30";
    public static string _BD31 = "bd31";
    public static string _BD32 = "bd32";
    public static string _BD33 = "bd33";

    //hip hop figures
    public static string _HH1 = "hh1";
    /// <summary>
    /// Hip hop figure keys.
    /// </summary>
    public static string _HH2 = "hh2";
    public static string _HH3 = "hh3";
    public static string _HH4 = "hh4";
    public static string _HH5 = "hh5";
    public static string _HH6 = "hh6";
    public static string _HH7 = "hh7";
    public static string _HH8 = "hh8";
    public static string _HH9 = "hh9";
    public static string _HH0 = "hh0";
    public static string _HH10 = "hh10";

    //free style figures
    public static string _FS1 = "fs1";
    /// <summary>
    /// Free-style figure keys fs1 to fs10.
    /// </summary>
    public static string _FS2 = "fs2";
    public static string _FS3 = "fs3";
    public static string _FS4 = "fs4";
    public static string _FS5 = "fs5";
    public static string _FS6 = "fs6";
    public static string _FS7 = "fs7";
    public static string _FS8 = "fs8";
    public static string _FS9 = "fs9";
    public static string _FS10 = "fs10";

    /// <summary>
    /// Runs once before the first use of the class. Dictionary.Add throws ArgumentException on a
    /// duplicate key, and an exception here turns into a TypeInitializationException, after which
    /// every later access to language fails. So each field used below must hold a distinct string.
    /// Every array must have at least two elements, because getWord indexes both 0 and 1.
    /// </summary>
    static language()
    {
        //global
        words.Add(_gamename, new string[] { "Mini Coder", "Mini Coder" });
        // "\n" is an escape for a real line break, so the Turkish button text shows on two lines
        // while the English text stays on one.
        words.Add(_letscode, new string[] { "Hadi! \n Kodlama Yapalım", "Let's Code" });
        words.Add(_letsdance, new string[] { "Hadi! \n Dans Edelim", "Let's Dance" });
        words.Add(_exit, new string[] { "ÇIKIŞ", "EXIT" });
        words.Add(_yes, new string[] { "Evet", "Yes" });
        words.Add(_no, new string[] { "Hayır", "No" });
        words.Add(_areyousure, new string[] { "Çıkmak istediğinden emin misin?", "Are you sure you want to exit?" });
        words.Add(_settings, new string[] { "AYARLAR", "SETTINGS" });
        words.Add(_soundVolume, new string[] { "Ses Düzeyi", "Sound Volume" });
        words.Add(_musicVolume, new string[] { "Müzik Düzeyi", "Music Volume" });
        words.Add(_language, new string[] { "Dil", "Language" });

        // Store-related texts, placed in the global block.
        words.Add(_buy, new string[] { "Satın Al", "Buy" });
        words.Add(_boughtDesc, new string[] { "Uygulama Sürümü : Tam Sürüm", "Application Version: Full Version" });

        //categories menu

        words.Add(_categories, new string[] { "Kategoriler", "Categories" });
        // The Turkish category labels are split with "\n" to fit the buttons. The English labels
        // are single words and need no break.
        words.Add(_fundamentals, new string[] { "Temel \n İşlemler", "Fundamentals" });
        words.Add(_conditions, new string[] { "Şart \n Komutları", "Conditions" });
        words.Add(_loops, new string[] { "Döngü \n İşlemleri", "Loops" });
        words.Add(_testyourself, new string[] { "Kendini Sınamaya Ne Dersin", "Test Yourself" });

        //levels
        words.Add(_fundamentals2, new string[] { "Temel İşlemler", "Fundamentals" });
        // Same English text as the category entries above; only the Turkish side drops the line
        // break.
        words.Add(_conditions2, new string[] { "Şart Komutları", "Conditions" });
        words.Add(_loops2, new string[] { "Döngü İşlemleri", "Loops" });
        words.Add(_testyourself2, new string[] { "Kendini Sına", "Test Yourself" });
        words.Add(_yourProgress, new string[] { "İlerleme Durumun", "Your Progress" });

        //codes
        words.Add(_movement, new string[] { "Hareket", "Movement" });
        // The English value "Turning" differs from the key name "directions"; the key only needs
        // to match the field value.
        words.Add(_directions, new string[] { "Yönlendirme", "Turning" });
        words.Add(_mudconditions, new string[] { "Şartlar", "Conditions" });
        words.Add(_mudloops, new string[] { "Döngüler", "Loops" });


        // Command block labels. The texts are plain strings, so any spacing or capitalisation here
        // is what the player sees.
        words.Add(_start, new string[] { "Başla", "Start" });
        words.Add(_walk, new string[] { "Yürümeye Başla", "Start Walking" });
        words.Add(_run, new string[] { "Koşmaya Başla", "Start Running" });
        words.Add(_jump, new string[] { "Zıpla", "Jump" });
        words.Add(_useMagic, new string[] { "Sihir Kullan", "Use Magic" });
        words.Add(_getonBoat, new string[] { "Tekneye Bin", "Get on the Boat" });

        words.Add(_turnleft, new string[] { "Sola Dön", "Turn Left" });
        words.Add(_turnRight, new string[] { "Sağa Dön", "Turn Right" });
        words.Add(_turnBack, new string[] { "Geri Dön", "Turn Back" });

        // Turkish "Eğer" is capitalised while English "if" and "then" are lowercase.
        words.Add(_if, new string[] { "Eğer", "if" });
        words.Add(_then, new string[] { "ise", "then" });
        words.Add(_repeat, new string[] { "Tekrarla", "Repeat" });
        words.Add(_objectReceived, new string[] { "Nesne Alındı", "Object is received" });
        words.Add(_enemyFront, new string[] { "Düşman Önünde", "Enemy is in front" });
        words.Add(_obstacleFront, new string[] { "Engel Önünde", "Obstacle is in front" });
        words.Add(_boatonSide, new string[] { "Tekne Yanında", "Boat is next to you" });


        //other
        words.Add(_key, new string[] { "Anahtar", "Key" });
        // Single quotes inside these messages are literal characters. They quote command names,
        // for example 'Walk'.
        words.Add(_magicBall, new string[] { "Sihir Topu", "Magic Ball" });
        words.Add(_keepTrying, new string[] { "Denemeye Devam", "Keep Trying" });
        // This is the longest message. Its text suggests adding the walk command when the commands
        // run out before the goal.
        words.Add(_lineEndFailedMessage, new string[] { "Hedefe Ulaşamadan Komutların Bitti. Birkaç Satır Daha Komut Ekleyerek Hedefe Ulaşmayı Deneyebilirsin. 'Yürü' komutunu eklemeyi unutmuş olabilirmisin?", "Your Codes Ended Before Reaching Goal. You may try to reach the target by adding a few more codes. Could you have forgotten to add the 'Walk' command?" });
        words.Add(_hitTheWall, new string[] { "Hedefine ulaşmak için yönlendirme komutlarını kullanmalısın ve oyun alanı dışına çıkmamalısın", "You must use turning codes to reach your destination and dont get out of the way" });
        words.Add(_hitTheEnemy, new string[] { "Koruyuculara dikkat etmelisin. Onları safdışı bırakmak için sihir toplarını kullanabilirsin. Tabi sihir topuna sahipsen.", "You should watch the guards. You can use magic balls to eliminate them. If you have the magic ball." });
        words.Add(_hitTheObstacle, new string[] { "Engellere dikkat etmelisin. Engellerin üzerinden atlayabilirsin. Bunun için 'Eğer Engel Önünde İse' komutunun içine 'zıpla' komutunu kullan", "You should watch the obstacles. You can jump over obstacles. Use jump code inside 'if obstacle is in front' code" });
        words.Add(_noCastleKey, new string[] { "Kaleye girebilmek için anahtara ihtiyacın var. Haritadan anahtarı bulup onu almalısın.", "You need the key to get into the castle. Find the key and get it from the map." });
        words.Add(_noPortKey, new string[] { "Limana girebilmek için anahtara ihtiyacın var. Haritadan anahtarı bulup onu almalısın.", "You need the key to get into the Port. Find the key and get it from the map." });

        // Shown for a wrong command; both languages tell the player to check the algorithm and
        // codes.
        words.Add(_wrongCommand, new string[] { "Kullandığın komut hatalı. Algoritmanı ve komutlarını incelemelisin.", "The code you are using is incorrect. You must check your algorithm and codes." });

        // One star invites a retry with fewer codes, two stars congratulates, and three stars
        // marks the best algorithm.
        words.Add(_oneStarTitle, new string[] { "Tekrar Deneyebilirsin", "You can try again" });
        words.Add(_oneStarDescription, new string[] { "Daha az komut kullanarak hedefine ulaşabilirsin. Daha iyi bir algoritma için gereksiz komutları çıkar.", "you can achieve your goal with with fewer codes, for a better algorithm remove unnecessary codes" });
        words.Add(_twoStarTitle, new string[] { "Tebrikler", "Congratulations" });
        words.Add(_twoStarDescription, new string[] { "Problemi çözdün çok başarılıydın yine de en iyi algoritmayı oluşturmak için tekrar deneyebilirsin.", "You solved the problem, you were very successful, but you can try again to create the best algorithm." });
        words.Add(_threeStarTitle, new string[] { "En İyisi Buydu", "This was the best" });
        words.Add(_threeStarDescription, new string[] { "Problemi en iyi algoritma ile çözdün tebrikler çok başarılısın", "You have solved the problem with the best algorithm congratulations" });

        //desc

        words.Add(_scene1_1Description, new string[] { "Hedefe ulaşmak için yürü veya koş komutunu kullanarak başlayabilirsin. Yürü komutunu kodlama alanına sürükle ve çalıştır butonuna bas", "You can start using the 'Walk' or 'Run' command to reach the goal. Drag the 'Walk' code into the code field and press the Run button" });
        // Hint texts for the first group of levels. Several quote button and tab names that must
        // match the labels defined above.
        words.Add(_scene1_1StopDescription, new string[] { "Komutlarında hata olduğunu farkedersen tekrar kodlama yapmak için 'Dur' butonuna basabilirsin", "If you notice errors in your codes, you can press the 'Stop' button to re-code" });
        words.Add(_scene1_2Description, new string[] { "Senin için 'Yürü' komutunu kod satırına ekledim. Yönlendirme sekmesine tıkla ve 'Sağa Dön' komutunu kod satırına sürükle", "I added the 'Walk' command to the code field for you. Click the Turning tab and drag the 'Turn Right' code into the code field" });
        words.Add(_scene1_3Description, new string[] { "Benzer şekilde düşünerek hedefe ulaşalım. Başarabilirsin.", "Let's reach the goal in a similar way. Yes you can." });
        words.Add(_scene1_3SliderDescription, new string[] { "Oyunu hızlandırıp yavaşlatabilirsin bunun için butonu sağa veya sola çekebilirsin", "You can increase or decrease game speed so you can drag the button left or right." });
        words.Add(_scene1_4Description, new string[] { "Hedefe ulaşmak için 'Sağa Dön' ve 'Sola Dön' komutlarının ikisini de kullanmalısın. Başarılar", "to reach the goal you must use both 'Turn Right' and 'Turn Left' commands. Good lucks." });
        words.Add(_scene1_5Description, new string[] { "Sahayı daha iyi görmek için sağ üstteki butona basabilirsin.", "You can press the button on the top right to see the field better." });
        words.Add(_scene1_5SahaDescription, new string[] { "Sahada gezinmek için parmağınla sürükleyebilir yakınlaştırıp uzaklaştırabilirsin.", "You can drag the field to navigate and you can zoom in and out." });
        words.Add(_scene1_6Description, new string[] { "Hedefe ulaşmak için tüm komutları sırayla ekle. Başarabilirsin.", "Add all codes in order to reach the goal. You can do it." });
        words.Add(_scene1_7Description, new string[] { "Kale kapısını açmak için anahtara sahip olmalısın, şimdilik anahtar yolunun üstünde 'Yürü' komutunu kullan ve anahtarı al.", "You must have the key to open the castle gate, in this field the key is on your road, Use the 'Walk' command and get the key" });
        words.Add(_scene1_7KeyDescription, new string[] { "Sahip olduğun anahtar sayısını ekranın üstünde görebilirsin", "You can see the number of keys you have at the top of the screen" });
        words.Add(_scene1_7Key2Description, new string[] { "Anahtarı kullandın ve kaleye girdin tekrar anahtar sayısını gözden geçir", "You used the key and entered the castle. Review the number of keys again" });
        words.Add(_scene1_8Description, new string[] { "Şanslısın anahtar yolunun üzerinde. Hedefe ulaşmak için yeteneklerini kullan.", "You're lucky the key is on your way. Use your abilities to reach the goal." });
        words.Add(_scene1_9Description, new string[] { "Unutma! Anahtarın olmazsa kaleye giremezsin", "Keep in mind! You can't enter the castle without the key." });
        words.Add(_scene1_10Description, new string[] { "İstediğin yerde 'Geri Dön' komutunu kullanarak 180 derece dönüş yapabilirsin Yönlendirme sekmesine tıkla ve 'Geri Dön' komutunu kod satırına sürükle", "You can turn 180 degrees using the 'Turn Back' code wherever you want. Click the Turning tab and drag the 'Turn Back' code into the code field" });

        // Group-2 hints introduce conditions: obstacles, guards, magic balls and the boat.
        words.Add(_scene2_1Description, new string[] { "Engellerin üstünden atlamak için önlerinde olman gerekir. Şartlar sekmesine tıkla ve 'Eğer engel önünde ise' komutunu kodlama alanına ekle", "You must be ahead of them to jump over obstacles. Click the Conditions tab and add the 'If Obstacle is in front then' command into the code field" });
        words.Add(_scene2_2Description, new string[] { "'Eğer' ve 'Zıpla' komutunu kullanarak engeli aşmalısın. Gerekli komutları ekleyip hedefe ulaşalım.", "You must use the 'if' and 'jump' code to jump over the obstacle. Let's add the necessary codes and reach the target " });
        words.Add(_scene2_3Description, new string[] { "Bu macerada hedefine ulaşmanı engellemek isteyen korumalar olacak. onlardan kurtulmak için sihir toplarını almalısın. haritadan sihir toplarını görebilirsin", "There will be guards who want to prevent you from reaching your goal in this adventure. You must get magic balls to get rid of them. you can see magic balls from the map" });
        words.Add(_scene2_3MBDescription, new string[] { "Kullanabileceğin sihir topu sayısını yukarıdaki panelden görebilirsin.", "You can see the number of magic balls you have from the panel above." });
        words.Add(_scene2_4Description, new string[] { "Bir nesne aldığında yönünü değiştirebilirsin. Ayrıca Unutma! Sihir topun olmazsa korumalardan kurtulamazsın", "You can change direction when you pick up an object. Also Keep in mind! You can't get rid of the guards without magic balls." });
        words.Add(_scene2_5Description, new string[] { "Haritayı incele, algoritmanı oluştur ve kodlamanı yap. Başarabilirsin.", "Examine the map, create the algorithm and code it. Yes you can" });
        words.Add(_scene2_6Description, new string[] { "Algoritmanda küçük bir değişiklik yaparak hedefine ulaşabilirsin.", "You can reach the target by making a small change in your algorithm." });
        words.Add(_scene2_7Description, new string[] { "Nehri geçmek için liman anahtarına ihtiyacın var ve tekneye binmen gerekir. Şartlar sekmesine tıkla ve 'Eğer tekne yanında ise' komutunu kodlama alanına ekle", "You need a port door key to cross the river and you need to board a boat. Click the Conditions tab and add the 'If Boat is next to you then' command into the code field" });
        words.Add(_scene2_10Description, new string[] { "Problem çözme yeteneklerin çok iyi, hadi göster kendini. kodlama alanındaki komutların çok uzayabilir iyi organize olmalısın dikkat et. ", "Your problem-solving skills are very good, show yourself. The codes in the code field must be well organized be careful" });

        // Group-3 hints introduce the repeat loop, building up from solving with repeated commands
        // to using loops with conditions.
        words.Add(_scene3_1Description, new string[] { "Döngü komutlarını kullanmadan önce aynı şekilde tekrar eden komutları yazalım.", "Before using the loop commands, let's write the repetitive commands" });
        words.Add(_scene3_2Description, new string[] { "Senin için döngü komutunu ekledim tek yapman gereken döngünün kaç kere çalışacağını ayarlamak, döngünün içindeki komutlar belirlediğin sayı kadar çalışacaktır.", "I've added the loop code for you, all you have to do is set how many times the loop will run, the codes in the loop will run as many times as you specify." });
        words.Add(_scene3_3Description, new string[] { "Bu problemi döngü kullanmadan çözelim bakalım eklediğim komut sayısı kaç olacak.", "Let's solve this problem without using a loop. Let's see how many codes we will add." });
        words.Add(_scene3_4Description, new string[] { "Aynı problemi döngü ile çözelim. Döngüler sekmesine tıkla, tekrarla komutunu kod alanına ekle ve algoritmana uygun komutları döngü komutunun içine oluştur.", "Let's solve the same problem with the loop. Click the 'Loops' tab, add the Repeat command to the code field, and add the appropriate commands for the algorithm into the loop code." });
        words.Add(_scene3_5Description, new string[] { "Döngü içerisinde hem sağa hem sola dönüşü kullanmalısın. Başarabilirsin", "You must use both right and left turn in the loop. You can do it" });
        words.Add(_scene3_6Description, new string[] { "Döngü içerisinde şart komutlarını kullanabilirsin. Sana bu problemin çözümünde yardımcı oldum. Sana sadece eksikleri tamamlamak kaldı", "You can use the conditional commands in the loop commands. I helped you to solve this problem. I just left you to complete the shortcomings" });
        words.Add(_scene3_7Description, new string[] { "Benzer bir problemi kendin çözebilir misin? Bence evet.", "Can you solve a similar problem yourself? I think yes." });
        words.Add(_scene3_8Description, new string[] { "Öğrendiklerimizi birleştirelim. Döngülere ne kadar hakim olduğunu gösterebilir misin?", "Let's combine what we've learned. Can you show how much you have a command of the loops?" });
        words.Add(_scene3_9Description, new string[] { "Döngü kullanarak korumaları da safdışı bırakabilir misin?", "Can you take out the guards with using the loop?" });
        words.Add(_scene3_10Description, new string[] { "Yeteneklerini göstermelisin. Sana güveniyorum", "You must to show your skills. I believe you?" });

        // Final hint, with no command-specific instructions.
        words.Add(_scene4_1Description, new string[] { "Artık tüm komutlar senin kontrolünde. Benim yardımıma ihtiyacın olduğunu düşünmüyorum. Başarabilirsin.", "All commands are now under your control. I don't think you need my help. You can do it." });


        // break dance figures
        words.Add(_breakDance, new string[] { "Break Dans", "Break Dance" });
        // Some dance entries are the same in both languages. Both slots are still needed because
        // every lookup indexes 0 or 1.
        words.Add(_hipHop, new string[] { "Hip Hop", "Hip Hop" });
        words.Add(_freeStyle, new string[] { "Serbest Stil", "Free Style" });
        // Figure texts. Several use a numbered placeholder name instead of a descriptive one.
        words.Add(_BD1, new string[] { "Break Dans Figür 1", "Break Dance Figure 1" });
        words.Add(_BD2, new string[] { "Break Dans Figür 2", "Break Dance Figure 2" });
        words.Add(_BD3, new string[] { "Break Dans Figür 3", "Break Dance Figure 3" });
        words.Add(_BD4, new string[] { "Break Dans Figür 4", "Break Dance Figure 4" });
        words.Add(_BD5, new string[] { "Break Dans Figür 5", "Break Dance Figure 5" });
        words.Add(_BD6, new string[] { "Break Dans Figür 6", "Break Dance Figure 6" });
        words.Add(_BD7, new string[] { "Break Dans Figür 7", "Break Dance Figure 7" });
        words.Add(_BD8, new string[] { "Altı Adım", "Six Step" });
        words.Add(_BD9, new string[] { "Altı Adım Kombinasyonu", "Six Step Combination" });
        words.Add(_BD10, new string[] { "Break Dans Figür 10", "Break Dance Figur 10" });
        words.Add(_BD11, new string[] { "Altı Adım ve Kalkış", "Six Step and Stand Up" });
        words.Add(_BD12, new string[] { "Break Dans Figür 12", "Break Dance Figure 12" });
        words.Add(_BD13, new string[] { "Tek El Ters Duruş", "Single Hand Reverse Posture" });
        words.Add(_BD14, new string[] { "Break Dans Figür 14", "Break Dance Figure 14" });
        words.Add(_BD15, new string[] { "Çift El Ters Duruş", "Double Hand Reverse Posture" });
        words.Add(_BD16, new string[] { "Ters Takla", "Reverse Somersault" });
        words.Add(_BD17, new string[] { "Sola Adım", "Step Left" });
        words.Add(_BD18, new string[] { "Sağa ve Sola Adım", "Step Right and Left" });
        words.Add(_BD19, new string[] { "Sağa Adım", "Step Right" });
        words.Add(_BD20, new string[] { "Break Dans Figür 20", "Break Dance Figure 20" });
        words.Add(_BD21, new string[] { "Break Dans Figür 21", "Break Dance Figure 21" });
        words.Add(_BD22, new string[] { "Bacak Bükme", "Leg Bending" });
        words.Add(_BD23, new string[] { "Eğil ve Yere Değ", "Touch the Floor" });
        words.Add(_BD24, new string[] { "Arkaya ve Öne Adım", "Step Back and Forward" });
        words.Add(_BD25, new string[] { "Alkış ve İleri Adım", "Clap and Step Forward" });
        words.Add(_BD26, new string[] { "Break Dans Figür 26", "Break Dance Figure 26" });
        words.Add(_BD27, new string[] { "Break Dans Figür 27", "Break Dance Figure 27" });
        words.Add(_BD28, new string[] { "Çapraz Adımlar", "Top Rock" });
        words.Add(_BD29, new string[] { "Kol Kombinasyon", "Arm Combination" });
        words.Add(_BD30, new string[] { "Break Dans Figür 30", "Break Dance Figure 30" });
        words.Add(_BD31, new string[] { "Hava İzi", "Air Track" });
        words.Add(_BD32, new string[] { "Hava İzi Başlangıcı", "Air Track Starting" });
        words.Add(_BD33, new string[] { "Hava İzi Bitir", "Air Track Finishing" });

        //hip hop figures
        words.Add(_HH1, new string[] { "Sağa Sola Adım", "Right and Turn Step" });
        words.Add(_HH2, new string[] { "Avuç İçi İleri", "Palms Forward" });
        words.Add(_HH3, new string[] { "Çalkala", "Jiggle" });
        words.Add(_HH4, new string[] { "İleri Çalkala", "Jiggle Forward" });
        words.Add(_HH5, new string[] { "Yerinde Çalkala", "Jiggle in Place" });
        words.Add(_HH6, new string[] { "Robot", "Robot" });
        words.Add(_HH7, new string[] { "Sallan ve Yere Değ", "Swing and Touch the Floor" });
        words.Add(_HH8, new string[] { "Tek Diz Üstü", "Over the Single Knee" });
        words.Add(_HH9, new string[] { "Ay Yürüyüşü", "Moon Walking" });
        words.Add(_HH10, new string[] { "Çarpık Bacak", "Bandy Legs" });

        //free style figures
        words.Add(_FS1, new string[] { "Serbest Stil Figür 1", "Free Style Figure 1" });
        words.Add(_FS2, new string[] { "Gangham Style", "Gangham Style" });
        words.Add(_FS3, new string[] { "Serbest Stil Figür 3", "Free Style Figure 3" });
        words.Add(_FS4, new string[] { "El Dansı", "Hand Dancing" });
        words.Add(_FS5, new string[] { "Ku Vak Vak", "Ku Vak Vak" });
        words.Add(_FS6, new string[] { "Hanimiş", "Forward" });
        words.Add(_FS7, new string[] { "Bacak Dansı", "Leg Dance" });
        words.Add(_FS8, new string[] { "Jackson", "jackson" });
        words.Add(_FS9, new string[] { "Makarena", "Makarena" });
        words.Add(_FS10, new string[] { "Arkaya Çapraz Adımlar", "Back Cross Steps" });



    }

    /// <summary>
    /// Returns the text for key in the chosen language. A saved PlayerPrefs choice comes first;
    /// otherwise the device language decides. For example, a saved value equal to
    /// constants.langEnglish returns words[key][1] without looking at the device. The key must be
    /// one of the field values added in the static constructor, or the lookup throws.
    /// </summary>
    public static string getWord(string key)
    {

        // With no saved preference, the device language decides.
        if (PlayerPrefs.HasKey(constants.prefLanguage))
        {
            // Exact string comparison against the Turkish constant picks array slot 0.
            if (PlayerPrefs.GetString(constants.prefLanguage) == constants.langTurkish)
            {
                // Index 0 holds the Turkish text in every entry.
                return words[key][0];
            }
            else if (PlayerPrefs.GetString(constants.prefLanguage) == constants.langEnglish)
            {
                // Reads the preference a second time and compares it with the English constant,
                // which picks slot 1.
                return words[key][1];
            }
            else
            {
                // A saved value matching neither constant is treated like no preference at all.
                return getSystemLangWord(key);
            }
        }
        else
        {
            // This path is taken when nothing has been saved under constants.prefLanguage.
            return getSystemLangWord(key);
        }
    }

    /// <summary>
    /// Fallback used by getWord. Turkish devices get slot 0 and every other device language gets
    /// slot 1.
    /// </summary>
    static string getSystemLangWord(string key)
    {

        // Compares only against SystemLanguage.Turkish; no other language is checked.
        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            // A Turkish device gets the Turkish text.
            return words[key][0];
        }
        else
        {
            // Any non-Turkish device language, for example German, gets the English text in slot
            // 1.
            return words[key][1];
        }
    }

}
