/*
 * Holds process-wide static state for the point-of-sale program and a few helpers that read it, as
 * one part of a partial class built on CommonBase.CNN. The state includes menu category tables,
 * printer slots, caller-ID modem settings, references to the open forms, map objects and a credit
 * log writer. The Win32 imports expose raw spooler printing, idle-time detection and working-set
 * control. Two web checks build a query from the restaurant's phone, name, zip code and state and
 * compare the reply with a fixed token. The remaining helpers format the address for print and
 * pick which library loads the menu categories.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Xml;
using System.Data;
using System.Management;//to get the cpu info
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Common;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;


namespace NorraRo
{
    public sealed partial class CNN : CommonBase.CNN
    {
        #region chara convert
        //convert Chinese words chara
        private const string strChSimp = "皑蔼碍爱翱袄奥坝罢摆败颁办绊帮绑镑谤剥饱宝报鲍辈贝钡狈备惫绷笔毕毙闭边编贬变辩辫鳖瘪濒滨宾摈饼拨钵铂驳卜补参蚕残惭惨灿苍舱仓沧厕侧册测层诧搀掺蝉馋谗缠铲产阐颤场尝长偿肠厂畅钞车彻尘陈衬撑称惩诚骋痴迟驰耻齿炽冲虫宠畴踌筹绸丑橱厨锄雏础储触处传疮闯创锤纯绰辞词赐聪葱囱从丛凑窜错达带贷担单郸掸胆惮诞弹当挡党荡档捣岛祷导盗灯邓敌涤递缔点垫电淀钓调迭谍叠钉顶锭订东动栋冻斗犊独读赌镀锻断缎兑队对吨顿钝夺鹅额讹恶饿儿尔饵贰发罚阀珐矾钒烦范贩饭访纺飞废费纷坟奋愤粪丰枫锋风疯冯缝讽凤肤辐抚辅赋复负讣妇缚该钙盖干赶秆赣冈刚钢纲岗皋镐搁鸽阁铬个给龚宫巩贡钩沟构购够蛊顾剐关观馆惯贯广规硅归龟闺轨诡柜贵刽辊滚锅国过骇韩汉阂鹤贺横轰鸿红后壶护沪户哗华画划话怀坏欢环还缓换唤痪焕涣黄谎挥辉毁贿秽会烩汇讳诲绘荤浑伙获货祸击机积饥讥鸡绩缉极辑级挤几蓟剂济计记际继纪夹荚颊贾钾价驾歼监坚笺间艰缄茧检碱硷拣捡简俭减荐槛鉴践贱见键舰剑饯渐溅涧浆蒋桨奖讲酱胶浇骄娇搅铰矫侥脚饺缴绞轿较秸阶节茎惊经颈静镜径痉竞净纠厩旧驹举据锯惧剧鹃绢杰洁结诫届紧锦仅谨进晋烬尽劲荆觉决诀绝钧军骏开凯颗壳课垦恳抠库裤夸块侩宽矿旷况亏岿窥馈溃扩阔蜡腊莱来赖蓝栏拦篮阑兰澜谰揽览懒缆烂滥捞劳涝乐镭垒类泪篱离里鲤礼丽厉励砾历沥隶俩联莲连镰怜涟帘敛脸链恋炼练粮凉两辆谅疗辽镣猎临邻鳞凛赁龄铃凌灵岭领馏刘龙聋咙笼垄拢陇楼娄搂篓芦卢颅庐炉掳卤虏鲁赂禄录陆驴吕铝侣屡缕虑滤绿峦挛孪滦乱抡轮伦仑沦纶论萝罗逻锣箩骡骆络妈玛码蚂马骂吗买麦卖迈脉瞒馒蛮满谩猫锚铆贸么霉没镁门闷们锰梦谜弥觅绵缅庙灭悯闽鸣铭谬谋亩钠纳难挠脑恼闹馁腻撵捻酿鸟聂啮镊镍柠狞宁拧泞钮纽脓浓农疟诺欧鸥殴呕沤盘庞国爱赔喷鹏骗飘频贫苹凭评泼颇扑铺朴谱脐齐骑岂启气弃讫牵扦钎铅迁签谦钱钳潜浅谴堑枪呛墙蔷强抢锹桥乔侨翘窍窃钦亲轻氢倾顷请庆琼穷趋区躯驱龋颧权劝却鹊让饶扰绕热韧认纫荣绒软锐闰润洒萨鳃赛伞丧骚扫涩杀纱筛晒闪陕赡缮伤赏烧绍赊摄慑设绅审婶肾渗声绳胜圣师狮湿诗尸时蚀实识驶势释饰视试寿兽枢输书赎属术树竖数帅双谁税顺说硕烁丝饲耸怂颂讼诵擞苏诉肃虽绥岁孙损笋缩琐锁獭挞抬摊贪瘫滩坛谭谈叹汤烫涛绦腾誊锑题体屉条贴铁厅听烃铜统头图涂团颓蜕脱鸵驮驼椭洼袜弯湾顽万网韦违围为潍维苇伟伪纬谓卫温闻纹稳问瓮挝蜗涡窝呜钨乌诬无芜吴坞雾务误锡牺袭习铣戏细虾辖峡侠狭厦锨鲜纤咸贤衔闲显险现献县馅羡宪线厢镶乡详响项萧销晓啸蝎协挟携胁谐写泻谢锌衅兴汹锈绣虚嘘须许绪续轩悬选癣绚学勋询寻驯训讯逊压鸦鸭哑亚讶阉烟盐严颜阎艳厌砚彦谚验鸯杨扬疡阳痒养样瑶摇尧遥窑谣药爷页业叶医铱颐遗仪彝蚁艺亿忆义诣议谊译异绎荫阴银饮樱婴鹰应缨莹萤营荧蝇颖哟拥佣痈踊咏涌优忧邮铀犹游诱舆鱼渔娱与屿语吁御狱誉预驭鸳渊辕园员圆缘远愿约跃钥岳粤悦阅云郧匀陨运蕴酝晕韵杂灾载攒暂赞赃脏凿枣灶责择则泽贼赠扎札轧铡闸诈斋债毡盏斩辗崭栈战绽张涨帐账胀赵蛰辙锗这贞针侦诊镇阵挣睁狰帧郑证织职执纸挚掷帜质钟终种肿众诌轴皱昼骤猪诸诛烛瞩嘱贮铸筑驻专砖转赚桩庄装妆壮状锥赘坠缀谆浊兹资渍踪综总纵邹诅组钻致钟么为只凶准启板里雳余链泄";
        private const string strChTrad = "皚藹礙愛翺襖奧壩罷擺敗頒辦絆幫綁鎊謗剝飽寶報鮑輩貝鋇狽備憊繃筆畢斃閉邊編貶變辯辮鼈癟瀕濱賓擯餅撥缽鉑駁蔔補參蠶殘慚慘燦蒼艙倉滄廁側冊測層詫攙摻蟬饞讒纏鏟産闡顫場嘗長償腸廠暢鈔車徹塵陳襯撐稱懲誠騁癡遲馳恥齒熾沖蟲寵疇躊籌綢醜櫥廚鋤雛礎儲觸處傳瘡闖創錘純綽辭詞賜聰蔥囪從叢湊竄錯達帶貸擔單鄲撣膽憚誕彈當擋黨蕩檔搗島禱導盜燈鄧敵滌遞締點墊電澱釣調叠諜疊釘頂錠訂東動棟凍鬥犢獨讀賭鍍鍛斷緞兌隊對噸頓鈍奪鵝額訛惡餓兒爾餌貳發罰閥琺礬釩煩範販飯訪紡飛廢費紛墳奮憤糞豐楓鋒風瘋馮縫諷鳳膚輻撫輔賦複負訃婦縛該鈣蓋幹趕稈贛岡剛鋼綱崗臯鎬擱鴿閣鉻個給龔宮鞏貢鈎溝構購夠蠱顧剮關觀館慣貫廣規矽歸龜閨軌詭櫃貴劊輥滾鍋國過駭韓漢閡鶴賀橫轟鴻紅後壺護滬戶嘩華畫劃話懷壞歡環還緩換喚瘓煥渙黃謊揮輝毀賄穢會燴彙諱誨繪葷渾夥獲貨禍擊機積饑譏雞績緝極輯級擠幾薊劑濟計記際繼紀夾莢頰賈鉀價駕殲監堅箋間艱緘繭檢堿鹼揀撿簡儉減薦檻鑒踐賤見鍵艦劍餞漸濺澗漿蔣槳獎講醬膠澆驕嬌攪鉸矯僥腳餃繳絞轎較稭階節莖驚經頸靜鏡徑痙競淨糾廄舊駒舉據鋸懼劇鵑絹傑潔結誡屆緊錦僅謹進晉燼盡勁荊覺決訣絕鈞軍駿開凱顆殼課墾懇摳庫褲誇塊儈寬礦曠況虧巋窺饋潰擴闊蠟臘萊來賴藍欄攔籃闌蘭瀾讕攬覽懶纜爛濫撈勞澇樂鐳壘類淚籬離裏鯉禮麗厲勵礫曆瀝隸倆聯蓮連鐮憐漣簾斂臉鏈戀煉練糧涼兩輛諒療遼鐐獵臨鄰鱗凜賃齡鈴淩靈嶺領餾劉龍聾嚨籠壟攏隴樓婁摟簍蘆盧顱廬爐擄鹵虜魯賂祿錄陸驢呂鋁侶屢縷慮濾綠巒攣孿灤亂掄輪倫侖淪綸論蘿羅邏鑼籮騾駱絡媽瑪碼螞馬罵嗎買麥賣邁脈瞞饅蠻滿謾貓錨鉚貿麽黴沒鎂門悶們錳夢謎彌覓綿緬廟滅憫閩鳴銘謬謀畝鈉納難撓腦惱鬧餒膩攆撚釀鳥聶齧鑷鎳檸獰甯擰濘鈕紐膿濃農瘧諾歐鷗毆嘔漚盤龐國愛賠噴鵬騙飄頻貧蘋憑評潑頗撲鋪樸譜臍齊騎豈啓氣棄訖牽扡釺鉛遷簽謙錢鉗潛淺譴塹槍嗆牆薔強搶鍬橋喬僑翹竅竊欽親輕氫傾頃請慶瓊窮趨區軀驅齲顴權勸卻鵲讓饒擾繞熱韌認紉榮絨軟銳閏潤灑薩鰓賽傘喪騷掃澀殺紗篩曬閃陝贍繕傷賞燒紹賒攝懾設紳審嬸腎滲聲繩勝聖師獅濕詩屍時蝕實識駛勢釋飾視試壽獸樞輸書贖屬術樹豎數帥雙誰稅順說碩爍絲飼聳慫頌訟誦擻蘇訴肅雖綏歲孫損筍縮瑣鎖獺撻擡攤貪癱灘壇譚談歎湯燙濤縧騰謄銻題體屜條貼鐵廳聽烴銅統頭圖塗團頹蛻脫鴕馱駝橢窪襪彎灣頑萬網韋違圍爲濰維葦偉僞緯謂衛溫聞紋穩問甕撾蝸渦窩嗚鎢烏誣無蕪吳塢霧務誤錫犧襲習銑戲細蝦轄峽俠狹廈鍁鮮纖鹹賢銜閑顯險現獻縣餡羨憲線廂鑲鄉詳響項蕭銷曉嘯蠍協挾攜脅諧寫瀉謝鋅釁興洶鏽繡虛噓須許緒續軒懸選癬絢學勳詢尋馴訓訊遜壓鴉鴨啞亞訝閹煙鹽嚴顔閻豔厭硯彥諺驗鴦楊揚瘍陽癢養樣瑤搖堯遙窯謠藥爺頁業葉醫銥頤遺儀彜蟻藝億憶義詣議誼譯異繹蔭陰銀飲櫻嬰鷹應纓瑩螢營熒蠅穎喲擁傭癰踴詠湧優憂郵鈾猶遊誘輿魚漁娛與嶼語籲禦獄譽預馭鴛淵轅園員圓緣遠願約躍鑰嶽粵悅閱雲鄖勻隕運蘊醞暈韻雜災載攢暫贊贓髒鑿棗竈責擇則澤賊贈紮劄軋鍘閘詐齋債氈盞斬輾嶄棧戰綻張漲帳賬脹趙蟄轍鍺這貞針偵診鎮陣掙睜猙幀鄭證織職執紙摯擲幟質鍾終種腫衆謅軸皺晝驟豬諸誅燭矚囑貯鑄築駐專磚轉賺樁莊裝妝壯狀錐贅墜綴諄濁茲資漬蹤綜總縱鄒詛組鑽緻鐘麼為隻兇準啟闆裡靂餘鍊洩";
        #endregion

        #region const
        public const double maxDiscountrate = 1;
        public const int timeplit = 6;
        #endregion

        #region system variable
        /// <summary>
        /// Static, so every form reads the same server time value; it is DateTime.MinValue until
        /// some code assigns it.
        /// </summary>
        public static DateTime ServerDateTime;//server datetime















        /// <summary>
        /// 作为点菜界面的菜单类别
        /// </summary>
        public static DataTable dtMenuCategoryEatin;
        /// <summary>
        /// 作为点菜界面的菜单类别
        /// </summary>
        public static DataTable dtMenuCategoryCarryout;

        /// <summary>
        /// 堂食界面的菜类按钮一共显示了几页
        /// </summary>
        public static int totalpagesMCEatin = 0;
        /// <summary>
        /// 外卖界面的菜类按钮一共显示了几页
        /// </summary>
        public static int totalpagesMCCarryout = 0;






        /// <summary>
        /// The eat-in and walk-in price adjustments each pair a flag with an amount; the amount on
        /// the line below a flag belongs to it.
        /// </summary>
        public static bool isEatinAdjustPricedChecked;
        public static double eatinAdjustAmount;
        public static bool isWalkinAdjustPricedChecked;
        public static double walkinAdjustAmount;

        /// <summary>
        /// 签下之后付身份贴士中的小费%数
        /// </summary>
        public static double tiprate;

        /// <summary>
        /// 默认打印机的显示位置（NEW ChECk界面、菜单等）
        /// </summary>
        public static int bagprinter, checkprinter, reportprinter,TodaysIDprinter;
        /// <summary>
        /// 客户的信息
        /// </summary>
        public static string RESTARAUNT,currentAreaCode;
        public static Image LogoImage;



        /// <summary>
        /// 是否有礼卡作为付款方式，打开钱箱的付款代码
        /// </summary>
        private static int[] cashdrawercodes = { 5, 7, 8, 9, 12, 13 };



        /// <summary>
        /// 是否有Caller ID
        /// </summary>
        public static bool CallIDflag = false;
        /// <summary>
        /// 电话modem串口
        /// </summary>
        public static string ComPortStr;
        /// <summary>
        /// 电话modem串口名字
        /// </summary>
        public static int[] ComPorts;
        /// <summary>
        /// 电话modem初始化字符 ATZ是自动判断波特率命令，&000对串口监听的数据进行缓冲等等
        /// </summary>
        public static string ModemInitString;
        
        

        
        

       
        /// <summary>
        /// These form references are static, so there is one slot per process for each window, and
        /// they are null until assigned.
        /// </summary>
        public static int orderTypeFilter;
        public static Form rootForm;
        public static Form ManageOrderForm;
        public static frmSetOrder OrderForm;
        public static frmtableSelect TableForm;
        /// <summary>
        /// POS界面的form    
        /// POS界面触发后新打开的form行为检测（非trigger type form）如果无新点菜界面，OrderFormAct=false到关闭为止为true
        /// 如果触发新点菜界面，OrderFormAct=true到该界面关闭为止
        /// </summary>
        public static frmMainMenu HomeForm;

        #endregion
        

        /// <summary>
        /// 地图打印
        /// </summary>
        public static MapPoint.Map oMap;
        /// <summary>
        /// Declared with the map and the distance helper below it as statics, so all callers share
        /// one map control instance.
        /// </summary>
        public static AxMapPoint.AxMappointControl MPC1;
        public static MapPointDistance MapDistance;



        /// <summary>
        /// Log File
        /// </summary>
        public static StreamWriter CreditLogFile;

        
	    

        /// <summary>
        /// Private to this class; SetLastError lets a failed call be read with
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true)]
        static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        /// <summary>
        /// The spooler imports follow the Win32 raw printing order: OpenPrinter, StartDocPrinter,
        /// StartPagePrinter, one or more WritePrinter calls, EndPagePrinter, EndDocPrinter, then
        /// ClosePrinter on the handle that OpenPrinter returned.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = CharSet.Auto)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPTStr)] string strPrinterName, out IntPtr ptrPrinter, IntPtr ptrDefalut);
        /// <summary>
        /// Bound to the ANSI entry point, so string fields in the buffer it fills are single-byte.
        /// A call with dwBuf of 0 fails and reports the buffer size needed in dwNeeded.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "GetPrinterA", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool GetPrinter(IntPtr hPrinter, int dwLevel, IntPtr pPrinter, int dwBuf, out int dwNeeded);
        /// <summary>
        /// dwWritten reports how many of the dwCount bytes the spooler accepted, which can be fewer
        /// than were passed.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, Byte[] pBytes, int dwCount, ref int dwWritten);
        /// <summary>
        /// Bound to the wide entry point with Unicode marshaling, so the strings in DOCINFO go out
        /// as UTF-16.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, int level, ref DOCINFO pDI);
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", CharSet = CharSet.Auto)]
        public static extern bool ClosePrinter(IntPtr ptrPrinter);
        /// <summary>
        /// AddJob and ScheduleJob form the spool-file path: AddJob returns a job id, and
        /// ScheduleJob queues that job once its file is written.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "AddJob", CharSet = CharSet.Auto)]
        public static extern bool AddJob(IntPtr ptrPrinter, Int32 iLevel, IntPtr ptrJob, Int32 iSize, out int iCpSize);
        [DllImport("winspool.drv", EntryPoint = "ScheduleJob", CharSet = CharSet.Auto)]
        public static extern bool ScheduleJob(IntPtr ptrPrinter, Int32 JobID);

        /// <summary>
        /// The caller must set the struct's size field before the call; on success the struct holds
        /// the tick count of the last keyboard or mouse input.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        internal static extern bool GetLastInputInfo(ref Temp.LASTINPUTINFO plii);

        /// <summary>
        /// Passing -1 for both sizes asks Windows to trim the process working set.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        //retrieves the Web site (GetWebStatus) online support subdirectory 


        public static bool GetWebStatus()
        {
            // The variable is only used to hold the reply, so its empty start value never affects
            // the result.
            string myString = "";
            // Create a new WebClient instance.
            using (WebClient myWebClient = new WebClient())
            {
                // The try covers building the URL as well as the download. A null telinfo or
                // resname throws inside it, and the catch turns that into false.
                try
                {
                    // The phone is cut down to its digits by removing only the exact "Tel:" and
                    // "TEL:" prefixes plus brackets, dashes and spaces. For example, "Tel: (12)
                    // 34-56" becomes "123456". Commas are removed from the restaurant name, and
                    // the host name, zip code and state are sent as they are.
                    string url = website + subdir + "/supportrest.php?tel=" + telinfo.Replace("Tel:", "").Replace("TEL:", "").Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "")
                                + "&computer=" + Dns.GetHostName() + "&restaurant=" + resname.Replace(",", "") + "&zipcode=" + zipcode + "&state=" + statename;
                    // DownloadString blocks until the server replies or fails, so a caller on the
                    // UI thread waits for the network.
                    myString = myWebClient.DownloadString(url);
                    // Only a reply that is exactly "Jalnoto0" after trimming counts as active. An
                    // empty reply, any other text, a network error or an HTTP error all give
                    // false. No exception leaves this method.
                    if (myString.Trim() == "Jalnoto0")//收到的是指定字符
                        return true;
                }
                catch { return false; }
            }
            // Reached when the download succeeds but the reply does not match.
            return false;
        }

        /// <summary>
        /// Builds the same query as GetWebStatus, sends it to a different page, and expects a
        /// different token in reply.
        /// </summary>
        public static bool GetOnlineSuppportStatus()
        {
            string myString = "";
            // Create a new WebClient instance.
            using (WebClient myWebClient = new WebClient())
            {
                try
                {
                    // The phone and name are cleaned exactly as in GetWebStatus, so a change to
                    // one URL usually needs the same change here.
                    string url = website + subdir + "/onlinesupport.php?tel=" + telinfo.Replace("Tel:", "").Replace("TEL:", "").Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "")
                                + "&computer=" + Dns.GetHostName() + "&restaurant=" + resname.Replace(",", "") + "&zipcode=" + zipcode + "&state=" + statename;
                    myString = myWebClient.DownloadString(url);
                    // This page answers with a different token from the support check. Only an
                    // exact "Jalnoto1" after trimming gives true, and every other outcome gives
                    // false.
                    if (myString.Trim() == "Jalnoto1")
                        return true;
                }
                catch { return false; }
            }
            // Reached when the download succeeds but the reply does not match.
            return false;
        }
        /// <summary>
        /// Address And TelInfo for print
        /// no address  then  telinfo
        /// only address include  telinfo
        /// address携带电话信息了
        /// </summary>
        public static string AddressAndTelInfo
        {
            // The result depends only on whether address and telinfo are null or empty.
            get
            {
                // With address "A" and telinfo "T" the result is "A", then Globals.sLF, then "T".
                // With an empty address it returns telinfo as is, even when telinfo is null. With
                // only telinfo empty it returns just the address.
                if (address == null || address == string.Empty)
                    return telinfo;
                else if (telinfo == null || telinfo == string.Empty)
                    return address;
                else
                    return address + Globals.sLF + telinfo;
            }
        }


        /// <summary>
        /// Menu categories come from one of two loaders, chosen by configuration.
        /// </summary>
        public static void loadCataAll()
        {
            // When the "DirectAccessMysqlNotNeedSqliteMenu" setting is true, MainLib does the
            // loading; when it is false, MainLibLite does. The setting is read again on each call,
            // so a change to it applies at the next load.
            if (CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) MainLib.loadCataAll(); else MainLibLite.loadCataAll();
        }

    }
}
