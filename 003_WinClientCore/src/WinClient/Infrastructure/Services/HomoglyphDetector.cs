/*
 * Compares a reference string with a suspect string position by position and reports each place
 * where the suspect uses a lookalike instead of the reference's character. Two built-in tables map
 * plain characters to their lookalikes: one holds single code points, the other short character
 * sequences such as "rn" for 'm'. FindAttacks turns both tables around so they can be looked up by
 * lookalike. It then walks both strings with two separate indices, trying sequences first (longest
 * first) and falling back to single code points. A sequence match can move the two indices by
 * different amounts, so the walk stays aligned when two characters imitate one.
 */
using System.Text;
using WinClient.Core.DTOs;

namespace WinClient.Infrastructure.Services;

/// <summary>
/// Provides functionality for detecting homoglyph attacks in text strings.
/// </summary>
/// <remarks>Homoglyph attacks occur when characters from different scripts are visually similar, allowing
/// malicious actors to disguise URLs or text (for example, using Cyrillic characters that look identical to Latin
/// characters). This class helps identify such substitutions by comparing two strings and reporting differences that
/// may indicate an attack. All detection is case-sensitive and relies on built-in tables of visually similar characters.
/// Instances of this class are stateless and safe to use from multiple threads.</remarks>
public class HomoglyphDetector
{
    /// <summary>
    /// Maps each plain character to lookalike strings. The table is only read through
    /// ToSingleGlyphSets, which inverts it and uses just the first code point of each string, so
    /// "()" under 'O' counts as '('. A lookalike listed under several keys, such as "|" under '1'
    /// and 'I', is compared against each of those keys. Lazy builds the table on first use, and its
    /// default mode builds it once even if the first calls run at the same time.
    /// </summary>
    private readonly Lazy<Dictionary<char, List<string>>> singleGlyphs = new(() =>
    {
        return new Dictionary<char, List<string>>
            {
                { '$', new (){ "＄" } },
                { '%', new (){ "％" } },
                { '&', new (){ "ꝸ", "＆" } },
                { '\'',new (){
                    "`", "´", "ʹ", "ʻ", "ʼ", "ʽ", "ʾ", "ˈ", "ˊ", "ˋ", "˴", "ʹ", "΄", "՚", "՝", "י", "׳", "ߴ", "ߵ", "ᑊ", "ᛌ", "᾽", "᾿", "`", "´", "῾", "‘", "’", "‛", "′", "‵", "ꞌ", "＇", "｀", "𖽑", "𖽒"
                } },
                { '(', new() { "❨", "❲", "〔", "﴾", "（", "［" } },
                { ')', new() { "❩", "❳", "〕", "﴿", "）", "］" } },
                { '*', new() { "٭", "⁎", "∗", "＊", "𐌟" } },
                { '+', new() { "᛭", "➕", "＋", "𐊛" } },
                { ',', new() { "¸", "؍", "٫", "‚", "ꓹ", "，" } },
                { '-', new() { "˗", "۔", "‐", "‑", "‒", "–", "⁃", "−", "➖", "Ⲻ", "﹘"} },
                { '.', new() { "٠", "۰", "܁", "܂", "․", "ꓸ", "꘎", "．", "𐩐", "𝅭"} },
                { '/', new() { "᜵", "⁁", "⁄", "∕", "╱", "⟋", "⧸", "Ⳇ", "⼃", "〳", "ノ", "㇓", "丿", "／", "𝈺"}},
                { ':', new() { "ː", "˸", "։", "׃", "܃", "܄", "ः", "ઃ", "᛬", "᠃", "᠉", "⁚", "∶", "ꓽ", "꞉", "︰", "："}},
                { ';', new() { ";", "；" } },
                { '<', new() { "˂", "ᐸ", "ᚲ", "‹", "❮", "＜", "𝈶" } },
                { '=', new() { "᐀", "⹀", "゠", "꓿", "＝" } },
                { '>', new() { "˃", "ᐳ", "›", "❯", "＞", "𖼿", "𝈷" } },
                { '?', new() { "Ɂ", "ʔ", "ॽ", "Ꭾ", "ꛫ", "？"} },
                { '@', new() { "＠" } },
                { '\\', new() { "∖", "⟍", "⧵", "⧹", "⼂", "㇔", "丶", "﹨", "＼", "𝈏", "𝈻" } },
                { '^', new() { "˄", "ˆ" } },
                { '_', new() { "ߺ", "﹍", "﹎", "﹏", "＿" } },
                { '0', new() { "O", "o", "Ο", "ο", "σ", "О", "о", "Օ", "օ", "ס", "ه", "٥", "ھ", "ہ", "ە", "۵", "߀", "०", "০", "੦", "૦", "ଠ", "୦", "௦", "ం", "౦", "ಂ", "೦", "ം", "ഠ", "൦", "ං", "๐", "໐", "ဝ", "၀", "ჿ", "ዐ", "ᴏ", "ᴑ", "ℴ", "Ⲟ", "ⲟ", "ⵔ", "〇", "ꓳ", "ꬽ", "ﮦ", "ﮧ", "ﮨ", "ﮩ", "ﮪ", "ﮫ", "ﮬ", "ﮭ", "ﻩ", "ﻪ", "ﻫ", "ﻬ", "０", "Ｏ", "ｏ", "𐊒", "𐊫", "𐐄", "𐐬", "𐓂", "𐓪", "𐔖", "𑓐", "𑢵", "𑣈", "𑣗", "𑣠", "𝐎", "𝐨", "𝑂", "𝑜", "𝑶", "𝒐", "𝒪", "𝓞", "𝓸", "𝔒", "𝔬", "𝕆", "𝕠", "𝕺", "𝖔", "𝖮", "𝗈", "𝗢", "𝗼", "𝘖", "𝘰", "𝙊", "𝙤", "𝙾", "𝚘", "𝚶", "𝛐", "𝛔", "𝛰", "𝜊", "𝜎", "𝜪", "𝝄", "𝝈", "𝝤", "𝝾", "𝞂", "𝞞", "𝞸", "𝞼", "𝟎", "𝟘", "𝟢", "𝟬", "𝟶", "𞸤", "𞹤", "𞺄", "🯰" } },
                { '1', new() { "I", "i", "l", "|", "ı", "Ɩ", "ǀ", "ɩ", "ɪ", "˛", "ͺ", "Ι", "ι", "І", "і", "Ӏ", "ӏ", "׀", "ו", "ן", "ا", "١", "۱", "ߊ", "Ꭵ", "ᛁ", "ι", "ℐ", "ℑ", "ℓ", "ℹ", "ⅈ", "Ⅰ", "ⅰ", "ⅼ", "∣", "⍳", "⏽", "Ⲓ", "ⵏ", "ꓲ", "ꙇ", "ꭵ", "ﺍ", "ﺎ", "１", "Ｉ", "ｉ", "ｌ", "￨", "𐊊", "𐌉", "𐌠", "𑣃", "𖼨", "𝐈", "𝐢", "𝐥", "𝐼", "𝑖", "𝑙", "𝑰", "𝒊", "𝒍", "𝒾", "𝓁", "𝓘", "𝓲", "𝓵", "𝔦", "𝔩", "𝕀", "𝕚", "𝕝", "𝕴", "𝖎", "𝖑", "𝖨", "𝗂", "𝗅", "𝗜", "𝗶", "𝗹", "𝘐", "𝘪", "𝘭", "𝙄", "𝙞", "𝙡", "𝙸", "𝚒", "𝚕", "𝚤", "𝚰", "𝛊", "𝛪", "𝜄", "𝜤", "𝜾", "𝝞", "𝝸", "𝞘", "𝞲", "𝟏", "𝟙", "𝟣", "𝟭", "𝟷", "𞣇", "𞸀", "𞺀", "🯱" }},
                { '2', new() { "Ƨ", "Ϩ", "ᒿ", "Ꙅ", "ꛯ", "Ꝛ", "２", "𝟐", "𝟚", "𝟤", "𝟮", "𝟸", "🯲" }},
                { '3', new() { "Ʒ", "Ȝ", "З", "Ӡ", "Ⳍ", "Ꝫ", "Ɜ", "３", "𑣊", "𖼻", "𝈆", "𝟑", "𝟛", "𝟥", "𝟯", "𝟹", "🯳" } },
                { '4', new() { "Ꮞ", "４", "𑢯", "𝟒", "𝟜", "𝟦", "𝟰", "𝟺", "🯴" } },
                { '5', new() { "Ƽ", "５", "𑢻", "𝟓", "𝟝", "𝟧", "𝟱", "𝟻", "🯵" } },
                { '6', new() { "б", "Ꮾ", "Ⳓ", "６", "𑣕", "𝟔", "𝟞", "𝟨", "𝟲", "𝟼", "🯶" } },
                { '7', new() { "７", "𐓒", "𑣆", "𝈒", "𝟕", "𝟟", "𝟩", "𝟳", "𝟽", "🯷" } },
                { '8', new() { "Ȣ", "ȣ", "৪", "੪", "ଃ", "８", "𐌚", "𝟖", "𝟠", "𝟪", "𝟴", "𝟾", "𞣋", "🯸" } },
                { '9', new() { "৭", "੧", "୨", "൭", "Ⳋ", "Ꝯ", "９", "𑢬", "𑣌", "𑣖", "𝟗", "𝟡", "𝟫", "𝟵", "𝟿", "🯹" } },
                { 'A', new() { "Α", "А", "Ꭺ", "ᗅ", "ᴀ", "ꓮ", "ꭺ", "Ａ", "𐊠", "𖽀", "𝐀", "𝐴", "𝑨", "𝒜", "𝓐", "𝔄", "𝔸", "𝕬", "𝖠", "𝗔", "𝘈", "𝘼", "𝙰", "𝚨", "𝛢", "𝜜", "𝝖", "𝞐" } },
                { 'B', new() { "ʙ", "Β", "В", "в", "Ᏼ", "ᏼ", "ᗷ", "ᛒ", "ℬ", "ꓐ", "Ꞵ", "Ｂ", "𐊂", "𐊡", "𐌁", "𝐁", "𝐵", "𝑩", "𝓑", "𝔅", "𝔹", "𝕭", "𝖡", "𝗕", "𝘉", "𝘽", "𝙱", "𝚩", "𝛣", "𝜝", "𝝗", "𝞑" } },
                { 'C', new() { "Ϲ", "С", "Ꮯ", "ᑕ", "ℂ", "ℭ", "Ⅽ", "⊂", "Ⲥ", "⸦", "ꓚ", "Ｃ", "𐊢", "𐌂", "𐐕", "𐔜", "𑣩", "𑣲", "𝐂", "𝐶", "𝑪", "𝒞", "𝓒", "𝕮", "𝖢", "𝗖", "𝘊", "𝘾", "𝙲", "🝌"} },
                { 'D', new() { "Ꭰ", "ᗞ", "ᗪ", "ᴅ", "ⅅ", "Ⅾ", "ꓓ", "ꭰ", "Ｄ", "𝐃", "𝐷", "𝑫", "𝒟", "𝓓", "𝔇", "𝔻", "𝕯", "𝖣", "𝗗", "𝘋", "𝘿", "𝙳" } },
                { 'E', new() { "Ε", "Е", "Ꭼ", "ᴇ", "ℰ", "⋿", "ⴹ", "ꓰ", "ꭼ", "Ｅ", "𐊆", "𑢦", "𑢮", "𝐄", "𝐸", "𝑬", "𝓔", "𝔈", "𝔼", "𝕰", "𝖤", "𝗘", "𝘌", "𝙀", "𝙴", "𝚬", "𝛦", "𝜠", "𝝚", "𝞔" } },
                { 'F', new() { "Ϝ", "ᖴ", "ℱ", "ꓝ", "Ꞙ", "Ｆ", "𐊇", "𐊥", "𐔥", "𑢢", "𑣂", "𝈓", "𝐅", "𝐹", "𝑭", "𝓕", "𝔉", "𝔽", "𝕱", "𝖥", "𝗙", "𝘍", "𝙁", "𝙵", "𝟊" } },
                { 'G', new() { "ɢ", "Ԍ", "ԍ", "Ꮐ", "Ᏻ", "ᏻ", "ꓖ", "ꮐ", "Ｇ", "𝐆", "𝐺", "𝑮", "𝒢", "𝓖", "𝔊", "𝔾", "𝕲", "𝖦", "𝗚", "𝘎", "𝙂", "𝙶" } },
                { 'H', new() { "ʜ", "Η", "Н", "н", "Ꮋ", "ᕼ", "ℋ", "ℌ", "ℍ", "Ⲏ", "ꓧ", "ꮋ", "Ｈ", "𐋏", "𝐇", "𝐻", "𝑯", "𝓗", "𝕳", "𝖧", "𝗛", "𝘏", "𝙃", "𝙷", "𝚮", "𝛨", "𝜢", "𝝜", "𝞖" } },
                { 'I', new() { "!", "|", "Ι", "І", "Ӏ", "Ｉ", "𝐈", "𝐼", "𝑰", "𝖨", "𝗜" } },
                { 'J', new() { "Ϳ", "Ј", "Ꭻ", "ᒍ", "ᴊ", "ꓙ", "Ʝ", "ꭻ", "Ｊ", "𝐉", "𝐽", "𝑱", "𝒥", "𝓙", "𝔍", "𝕁", "𝕵", "𝖩", "𝗝", "𝘑", "𝙅", "𝙹" } },
                { 'K', new() { "Κ", "К", "Ꮶ", "ᛕ", "K", "Ⲕ", "ꓗ", "Ｋ", "𐔘", "𝐊", "𝐾", "𝑲", "𝒦", "𝓚", "𝔎", "𝕂", "𝕶", "𝖪", "𝗞", "𝘒", "𝙆", "𝙺", "𝚱", "𝛫", "𝜥", "𝝟", "𝞙" } },
                { 'L', new() { "ʟ", "Ꮮ", "ᒪ", "ℒ", "Ⅼ", "Ⳑ", "ⳑ", "ꓡ", "ꮮ", "Ｌ", "𐐛", "𐑃", "𐔦", "𑢣", "𑢲", "𖼖", "𝈪", "𝐋", "𝐿", "𝑳", "𝓛", "𝔏", "𝕃", "𝕷", "𝖫", "𝗟", "𝘓", "𝙇", "𝙻" } },
                { 'M', new() { "Μ", "Ϻ", "М", "Ꮇ", "ᗰ", "ᛖ", "ℳ", "Ⅿ", "Ⲙ", "ꓟ", "Ｍ", "𐊰", "𐌑", "𝐌", "𝑀", "𝑴", "𝓜", "𝔐", "𝕄", "𝕸", "𝖬", "𝗠", "𝘔", "𝙈", "𝙼", "𝚳", "𝛭", "𝜧", "𝝡", "𝞛" } },
                { 'N', new() { "ɴ", "Ν", "ℕ", "Ⲛ", "ꓠ", "Ｎ", "𐔓", "𝐍", "𝑁", "𝑵", "𝒩", "𝓝", "𝔑", "𝕹", "𝖭", "𝗡", "𝘕", "𝙉", "𝙽", "𝚴", "𝛮", "𝜨", "𝝢", "𝞜" } },
                { 'O', new() { "0", "Ο", "О", "Ｏ", "𝐎", "𝑂", "𝑶", "𝖮", "𝗢", "()" } },
                { 'P', new() { "Ρ", "Р", "Ꮲ", "ᑭ", "ᴘ", "ᴩ", "ℙ", "Ⲣ", "ꓑ", "ꮲ", "Ｐ", "𐊕", "𝐏", "𝑃", "𝑷", "𝒫", "𝓟", "𝔓", "𝕻", "𝖯", "𝗣", "𝘗", "𝙋", "𝙿", "𝚸", "𝛲", "𝜬", "𝝦", "𝞠" } },
                { 'Q', new() { "ℚ", "ⵕ", "Ｑ", "𝐐", "𝑄", "𝑸", "𝒬", "𝓠", "𝔔", "𝕼", "𝖰", "𝗤", "𝘘", "𝙌", "𝚀" } },
                { 'R', new() { "Ʀ", "ʀ", "Ꭱ", "Ꮢ", "ᖇ", "ᚱ", "ℛ", "ℜ", "ℝ", "ꓣ", "ꭱ", "ꮢ", "Ｒ", "𐒴", "𖼵", "𝈖", "𝐑", "𝑅", "𝑹", "𝓡", "𝕽", "𝖱", "𝗥", "𝘙", "𝙍", "𝚁" } },
                { 'S', new() { "Ѕ", "Տ", "Ꮥ", "Ꮪ", "ꓢ", "Ｓ", "𐊖", "𐐠", "𖼺", "𝐒", "𝑆", "𝑺", "𝒮", "𝓢", "𝔖", "𝕊", "𝕾", "𝖲", "𝗦", "𝘚", "𝙎", "𝚂" } },
                { 'T', new() { "Τ", "τ", "Т", "т", "Ꭲ", "ᴛ", "⊤", "⟙", "Ⲧ", "ꓔ", "ꭲ", "Ｔ", "𐊗", "𐊱", "𐌕", "𑢼", "𖼊", "𝐓", "𝑇", "𝑻", "𝒯", "𝓣", "𝔗", "𝕋", "𝕿", "𝖳", "𝗧", "𝘛", "𝙏", "𝚃", "𝚻", "𝛕", "𝛵", "𝜏", "𝜯", "𝝉", "𝝩", "𝞃", "𝞣", "𝞽", "🝨" } },
                { 'U', new() { "Ս", "ሀ", "ᑌ", "∪", "⋃", "ꓴ", "Ｕ", "𐓎", "𑢸", "𖽂", "𝐔", "𝑈", "𝑼", "𝒰", "𝓤", "𝔘", "𝕌", "𝖀", "𝖴", "𝗨", "𝘜", "𝙐", "𝚄" } },
                { 'V', new() { "Ѵ", "٧", "۷", "Ꮩ", "ᐯ", "Ⅴ", "ⴸ", "ꓦ", "ꛟ", "Ｖ", "𐔝", "𑢠", "𖼈", "𝈍", "𝐕", "𝑉", "𝑽", "𝒱", "𝓥", "𝔙", "𝕍", "𝖁", "𝖵", "𝗩", "𝘝", "𝙑", "𝚅" } },
                { 'W', new() { "Ԝ", "Ꮃ", "Ꮤ", "ꓪ", "Ｗ", "𑣦", "𑣯", "𝐖", "𝑊", "𝑾", "𝒲", "𝓦", "𝔚", "𝕎", "𝖂", "𝖶", "𝗪", "𝘞", "𝙒", "𝚆" } },
                { 'X', new() { "Χ", "Х", "᙭", "ᚷ", "Ⅹ", "╳", "Ⲭ", "ⵝ", "ꓫ", "Ꭓ", "Ｘ", "𐊐", "𐊴", "𐌗", "𐌢", "𐔧", "𑣬", "𝐗", "𝑋", "𝑿", "𝒳", "𝓧", "𝔛", "𝕏", "𝖃", "𝖷", "𝗫", "𝘟", "𝙓", "𝚇", "𝚾", "𝛸", "𝜲", "𝝬", "𝞦" } },
                { 'Y', new() { "Υ", "ϒ", "У", "Ү", "Ꭹ", "Ꮍ", "Ⲩ", "ꓬ", "Ｙ", "𐊲", "𑢤", "𖽃", "𝐘", "𝑌", "𝒀", "𝒴", "𝓨", "𝔜", "𝕐", "𝖄", "𝖸", "𝗬", "𝘠", "𝙔", "𝚈", "𝚼", "𝛶", "𝜰", "𝝪", "𝞤" } },
                { 'Z', new() { "Ζ", "Ꮓ", "ℤ", "ℨ", "ꓜ", "Ｚ", "𐋵", "𑢩", "𑣥", "𝐙", "𝑍", "𝒁", "𝒵", "𝓩", "𝖅", "𝖹", "𝗭", "𝘡", "𝙕", "𝚉", "𝚭", "𝛧", "𝜡", "𝝛", "𝞕" } },
                { 'a', new() { "ɑ", "α", "а", "⍺", "ａ", "𝐚", "𝑎", "𝒂", "𝒶", "𝓪", "𝔞", "𝕒", "𝖆", "𝖺", "𝗮", "𝘢", "𝙖", "𝚊", "𝛂", "𝛼", "𝜶", "𝝰", "𝞪" } },
                { 'b', new() { "Ƅ", "Ь", "Ꮟ", "ᑲ", "ᖯ", "ｂ", "𝐛", "𝑏", "𝒃", "𝒷", "𝓫", "𝔟", "𝕓", "𝖇", "𝖻", "𝗯", "𝘣", "𝙗", "𝚋" } },
                { 'c', new() { "ϲ", "с", "ᴄ", "ⅽ", "ⲥ", "ꮯ", "ｃ", "𐐽", "𝐜", "𝑐", "𝒄", "𝒸", "𝓬", "𝔠", "𝕔", "𝖈", "𝖼", "𝗰", "𝘤", "𝙘", "𝚌" } },
                { 'd', new() { "ԁ", "Ꮷ", "ᑯ", "ⅆ", "ⅾ", "ꓒ", "ｄ", "𝐝", "𝑑", "𝒅", "𝒹", "𝓭", "𝔡", "𝕕", "𝖉", "𝖽", "𝗱", "𝘥", "𝙙", "𝚍" } },
                { 'e', new() { "е", "ҽ", "℮", "ℯ", "ⅇ", "ꬲ", "ｅ", "𝐞", "𝑒", "𝒆", "𝓮", "𝔢", "𝕖", "𝖊", "𝖾", "𝗲", "𝘦", "𝙚", "𝚎" } },
                { 'f', new() { "ſ", "ϝ", "ք", "ẝ", "ꞙ", "ꬵ", "ｆ", "𝐟", "𝑓", "𝒇", "𝒻", "𝓯", "𝔣", "𝕗", "𝖋", "𝖿", "𝗳", "𝘧", "𝙛", "𝚏", "𝟋" } },
                { 'g', new() { "ƍ", "ɡ", "ց", "ᶃ", "ℊ", "ｇ", "𝐠", "𝑔", "𝒈", "𝓰", "𝔤", "𝕘", "𝖌", "𝗀", "𝗴", "𝘨", "𝙜", "𝚐" } },
                { 'h', new() { "һ", "հ", "Ꮒ", "ℎ", "ｈ", "𝐡", "𝒉", "𝒽", "𝓱", "𝔥", "𝕙", "𝖍", "𝗁", "𝗵", "𝘩", "𝙝", "𝚑" } },
                { 'i', new() { "ｉ", "𝐢", "𝑖", "𝒊", "𝗂", "𝗶", "і" } },
                { 'j', new() { "ϳ", "ј", "ⅉ", "ｊ", "𝐣", "𝑗", "𝒋", "𝒿", "𝓳", "𝔧", "𝕛", "𝖏", "𝗃", "𝗷", "𝘫", "𝙟", "𝚓" } },
                { 'k', new() { "ｋ", "𝐤", "𝑘", "𝒌", "𝓀", "𝓴", "𝔨", "𝕜", "𝖐", "𝗄", "𝗸", "𝘬", "𝙠", "𝚔" } },
                { 'l', new() { "1", "ｌ", "𝐥", "𝑙", "𝒍", "𝗅", "𝗹" } },
                { 'm', new() { "ｍ" } },
                { 'n', new() { "ո", "ռ", "ｎ", "𝐧", "𝑛", "𝒏", "𝓃", "𝓷", "𝔫", "𝕟", "𝖓", "𝗇", "𝗻", "𝘯", "𝙣", "𝚗" } },
                { 'o', new() { "ο", "о", "ｏ", "𝐨", "𝑜", "𝒐", "𝗈", "𝗼" } },
                { 'p', new() { "ρ", "ϱ", "р", "⍴", "ⲣ", "ｐ", "𝐩", "𝑝", "𝒑", "𝓅", "𝓹", "𝔭", "𝕡", "𝖕", "𝗉", "𝗽", "𝘱", "𝙥", "𝚙", "𝛒", "𝛠", "𝜌", "𝜚", "𝝆", "𝝔", "𝞀", "𝞎", "𝞺", "𝟈" } },
                { 'q', new() { "ԛ", "գ", "զ", "ｑ", "𝐪", "𝑞", "𝒒", "𝓆", "𝓺", "𝔮", "𝕢", "𝖖", "𝗊", "𝗾", "𝘲", "𝙦", "𝚚" } },
                { 'r', new() { "г", "ᴦ", "ⲅ", "ꭇ", "ꭈ", "ꮁ", "ｒ", "𝐫", "𝑟", "𝒓", "𝓇", "𝓻", "𝔯", "𝕣", "𝖗", "𝗋", "𝗿", "𝘳", "𝙧", "𝚛" } },
                { 's', new() { "ƽ", "ѕ", "ꜱ", "ꮪ", "ｓ", "𐑈", "𑣁", "𝐬", "𝑠", "𝒔", "𝓈", "𝓼", "𝔰", "𝕤", "𝖘", "𝗌", "𝘀", "𝘴", "𝙨", "𝚜" } },
                { 't', new() { "ｔ", "𝐭", "𝑡", "𝒕", "𝓉", "𝓽", "𝔱", "𝕥", "𝖙", "𝗍", "𝘁", "𝘵", "𝙩", "𝚝" } },
                { 'u', new() { "ʋ", "υ", "ս", "ᴜ", "ꞟ", "ꭎ", "ꭒ", "ｕ", "𐓶", "𑣘", "𝐮", "𝑢", "𝒖", "𝓊", "𝓾", "𝔲", "𝕦", "𝖚", "𝗎", "𝘂", "𝘶", "𝙪", "𝚞", "𝛖", "𝜐", "𝝊", "𝞄", "𝞾" } },
                { 'v', new() { "ν", "ѵ", "ט", "ᴠ", "ⅴ", "∨", "⋁", "ꮩ", "ｖ", "𑜆", "𑣀", "𝐯", "𝑣", "𝒗", "𝓋", "𝓿", "𝔳", "𝕧", "𝖛", "𝗏", "𝘃", "𝘷", "𝙫", "𝚟", "𝛎", "𝜈", "𝝂", "𝝼", "𝞶" } },
                { 'w', new() { "ɯ", "ѡ", "ԝ", "ա", "ᴡ", "ꮃ", "ｗ", "𑜊", "𑜎", "𑜏", "𝐰", "𝑤", "𝒘", "𝓌", "𝔀", "𝔴", "𝕨", "𝖜", "𝗐", "𝘄", "𝘸", "𝙬", "𝚠" } },
                { 'x', new() { "×", "х", "ᕁ", "ᕽ", "᙮", "ⅹ", "⤫", "⤬", "⨯", "ｘ", "𝐱", "𝑥", "𝒙", "𝓍", "𝔁", "𝔵", "𝕩", "𝖝", "𝗑", "𝘅", "𝘹", "𝙭", "𝚡" } },
                { 'y', new() { "ɣ", "ʏ", "γ", "у", "ү", "ყ", "ᶌ", "ỿ", "ℽ", "ꭚ", "ｙ", "𑣜", "𝐲", "𝑦", "𝒚", "𝓎", "𝔂", "𝔶", "𝕪", "𝖞", "𝗒", "𝘆", "𝘺", "𝙮", "𝚢", "𝛄", "𝛾", "𝜸", "𝝲", "𝞬" } },
                { 'z', new() { "ᴢ", "ꮓ", "ｚ", "𑣄", "𝐳", "𝑧", "𝒛", "𝓏", "𝔃", "𝔷", "𝕫", "𝖟", "𝗓", "𝘇", "𝘻", "𝙯", "𝚣" } },
            };
    });

    /// <summary>
    /// Maps a plain character to substrings that imitate it. Most are two characters, but some are
    /// a single ASCII character, such as "8" for 'B' or "$" for 'S'. FindAttacks matches these
    /// before the single-glyph table, so they win wherever the two tables overlap; for example, '0'
    /// against 'O' is reported through this table.
    /// </summary>
    private readonly Lazy<Dictionary<char, List<string>>> multiGlyphs = new(() =>
    {
        return new Dictionary<char, List<string>>
            {
                { '_', new() { "-"  } },
                { ',', new() { "."  } },
                { '-', new() { "_" } },
                { 'A', new() {  @"/\" } },
                { 'B', new() { "8" } },
                { 'C', new() { "<" } },
                { 'D', new() { "|)" } },
                { 'G', new() { "6" } },
                { 'H', new() { "[]" } },
                { 'I', new() { "|", "!" } },
                { 'L', new() { "|_" } },
                { 'O', new() { "0", "()"} },
                { 'P', new() { "|>"} },
                { 'S', new() { "$", "5"} },
                { 'V', new() { @"\/" } },
                { 'a', new() { "@" } },
                { 'd', new() { "cl"} },
                { 'g', new() { "9"} },
                { 'l', new() { "1"} },
                { 'm', new() { "rn"} },
                { 't', new() { "l+" } },
                { 'w', new() { "vv" } },
            };
    });

    /// <summary>
    /// Finds potential homoglyph attacks by comparing two strings for visually similar characters.
    /// </summary>
    /// <remarks>Homoglyph attacks use visually similar characters from different character sets to disguise
    /// the true content of a string, which can be used to deceive users or bypass security controls. This method is
    /// useful for security audits, input validation, or detecting phishing attempts in URLs, usernames, or other
    /// user-supplied strings.</remarks>
    /// <param name="original">The reference string to compare against. This is typically the authentic or expected value.</param>
    /// <param name="suspect">The string to analyze for homoglyph attacks. This string may contain visually similar characters that could be
    /// used to disguise malicious content.</param>
    /// <returns>A list of objects describing each detected homoglyph attack, including the position and characters involved.
    /// Returns an empty list if no homoglyph attacks are found.</returns>
    public IList<HomoglyphAttackDto> FindAttacks(string original, string suspect)
    {
        // Reading .Value here builds the source tables on the first call. The inverted views are
        // built again on every call; only the source tables are kept.
        var singleGlyphsSets = ToSingleGlyphSets(singleGlyphs.Value);
        var multiGlyphsSets = ToMultiGlyphSets(multiGlyphs.Value);

        // Each string has its own index, counted in UTF-16 code units. A sequence in the suspect
        // can stand for one character in the original, and the two positions then move apart.
        var iOriginal = 0;
        var iSuspect = 0;

        // Entries are appended in scan order, and iSuspect only grows, so reported positions
        // ascend.
        var result = new List<HomoglyphAttackDto>();

        // Pre-sort multi-glyph keys by length descending (longest match first)
        var orderedMultiSets = multiGlyphsSets
            .OrderByDescending(kv => kv.Key.Length)
            .ToArray();

        // The loop stops as soon as either string runs out, so trailing characters in the longer
        // string are never examined. An empty string on either side gives an empty list, and a
        // null one throws when its Length is read.
        while (iOriginal < original.Length && iSuspect < suspect.Length)
        {
            // Decodes the code point at each index. The out values give its length in UTF-16 code
            // units (2 for a surrogate pair, as with the mathematical letters in the tables),
            // which is later used to step past it as a unit.
            Rune.DecodeFromUtf16(original.AsSpan(iOriginal), out Rune originalRune, out var nextOriginal);
            Rune.DecodeFromUtf16(suspect.AsSpan(iSuspect), out Rune suspectRune, out var nextSuspect);

            // Set when a sequence consumed input, so the single-glyph check below is skipped for
            // this step.
            var foundMulti = false;
            // Because of the length ordering, two-character sequences such as "|)" are tried
            // before the one-character "|", so "|)" standing for 'D' is not split up. Ties keep
            // the dictionary's enumeration order, because OrderByDescending is stable.
            foreach (var (suspectSeq, sourceChar) in orderedMultiSets)
            {
                // A sequence that starts the suspect but passes neither inner test does not end
                // the search; the next candidate is tried.
                if (suspect.AsSpan(iSuspect).StartsWith(suspectSeq))
                {
                    // When the same sequence starts both strings there is nothing to report.
                    // Skipping it whole keeps, say, "rn" in both strings from being checked again
                    // one character at a time.
                    if (original.AsSpan(iOriginal).StartsWith(suspectSeq))
                    {
                        iOriginal += suspectSeq.Length;
                        iSuspect += suspectSeq.Length;
                        foundMulti = true;
                        break;
                    }

                    // Matches when the original's current code point is the character this
                    // sequence imitates. Example: original "modern", suspect "rnodern". At index 0
                    // the suspect starts with "rn" and the original does not, but 'm' matches. So
                    // (0, "rn", "m") is added, iOriginal becomes 1 and iSuspect becomes 2, and the
                    // rest compares in step.
                    if (originalRune.Value == sourceChar)
                    {
                        // The position passed is the suspect's UTF-16 index, not a count of code
                        // points.
                        result.Add(new(iSuspect, suspectSeq, sourceChar.ToString()));
                        // The original moves past one code point while the suspect moves past the
                        // whole sequence.
                        iOriginal += nextOriginal;
                        iSuspect += suspectSeq.Length;
                        foundMulti = true;
                        break;
                    }
                }
            }

            // Falls back to single code points. Example: original "1", suspect "|". In the
            // sequence table "|" imitates only 'I', so no sequence matches. The inverted single
            // table maps '|' to sources that include '1', so a pair is reported.
            if (!foundMulti)
            {
                // Flags only when the suspect's code point is a known lookalike of the original's
                // character at this same position and the two code points differ. A lookalike of
                // some other character, or any unrelated difference, passes without a report.
                if (singleGlyphsSets.TryGetValue(suspectRune.Value, out var singleSet) &&
                    singleSet.Contains((char)originalRune.Value) &&
                    suspectRune.Value != originalRune.Value)
                {
                    result.Add(new(iSuspect, suspectRune.ToString(), ((char)originalRune.Value).ToString()));
                }

                // Both indices advance whether or not anything was reported, each by the width of
                // its own code point.
                iOriginal += nextOriginal;
                iSuspect += nextSuspect;
            }
        }

        // The result is never null; with no findings it is an empty list.
        return result;
    }

    /// <summary>
    /// Inverts the single-glyph table into a map from a lookalike's code point to the plain
    /// characters it may imitate. Lookup is by exact code point, so matching is case-sensitive.
    /// </summary>
    private Dictionary<int, List<char>> ToSingleGlyphSets(Dictionary<char, List<string>> glyphs)
    {
        var result = new Dictionary<int, List<char>>();
        foreach (var kv in glyphs)
        {
            var source = kv.Key;
            foreach (var similar in kv.Value)
            {
                // Only the first code point counts, so a multi-character lookalike string adds
                // just its first character as a key.
                var scalar = ToScalar(similar);
                // The first time a code point is seen, an empty source list is created for it.
                if (!result.TryGetValue(scalar, out var list))
                {
                    result[scalar] = list = new List<char>();
                }

                // A lookalike listed under several sources collects all of them, so '|' gets both
                // '1' and 'I'. A repeat under the same source is added only once.
                if (!list.Contains(source))
                {
                    list.Add(source);
                }
            }
        }

        return result;
    }

    // This is used for comparison substrings (e.g. "rn", "vv")
    private Dictionary<string, char> ToMultiGlyphSets(Dictionary<char, List<string>> glyphs)
    {
        // Inverts the sequence table into a map from each sequence to the character it imitates,
        // used for substring matching.
        var result = new Dictionary<string, char>();
        foreach (var kv in glyphs)
        {
            var source = kv.Key;
            foreach (var similar in kv.Value)
            {
                // If one sequence were listed under two characters, the first one enumerated would
                // keep it and later ones would be dropped. In the present table each sequence
                // appears once.
                if (!result.ContainsKey(similar))
                {
                    result[similar] = source;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the code point of the first rune. Rune.GetRuneAt throws for an empty string or one
    /// that starts with a lone surrogate, so every table entry must start with a valid code point.
    /// </summary>
    private int ToScalar(string s) => Rune.GetRuneAt(s, 0).Value;
}
