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
    public sealed partial class CNN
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
        public static bool EnableDoubleBuffer;//enable all datagrid and listbox doublebuffering
        public static bool TableSelectNoDoubleBuffer;//TableSelect Form  NotDoubleBuffer
        public static bool OrderNoDoubleBuffer;//OrderForm NotDoubleBuffer
        public static bool CnInfoNoDoubleBuffer;//CustomerInformationFrm NotDoubleBuffer
        public static DateTime ServerDateTime;//server datetime
        public static bool hadServerDateTime;
        public static bool UseLocalTime; //time in pos or server
        public static int CreditAPI;
        public static int ECRstatus;
        public static int NFCTransOK;
        public static string[] TransType = new string[12] {"Sale","Refund","Void Sale","Void Refund","Auth","Void Auth",
            "Force Post","Capture","Batch Close","Get Summary Report","Get Batch Report","POST Void Auth"};
        public static string[] CardTypeNFC = new string[5] {"Apple Pay","Android Pay","AmexNFC","MCNFC","EMV IC" };
        public static string[] EDCTypeDef = new string[4] { "TPORT", "DYNAPRO", "NPNAX8","v3" };

        public static string ECRIP;
        public static string ECRSN;
        public static string Print_Line = "일共";
        public static string[] NetePayMethod;

        public static string[] KeyInXMLstr = new string[2] {
            "<request><TType>1</TType><AcctNo>4788250000028291</AcctNo><ExpDate>1220</ExpDate><CardType>VISA</CardType><CVV2>340</CVV2><InvNum>@InvNum</InvNum></request>",
            "S"
        };
        public static string[] SwipeXMLstr = new string[2] {
            "<request><TType>1</TType><CardType>@CardType</CardType><MagData>@MagData</MagData><InvNum>@InvNum</InvNum></request>",
            "V"
        };
        public static string BatchSummaryXMLstr = "<request><TType>9</TType></request>";
        public static string BatchCloseXMLstr = "<request><TType>8</TType></request>";
        public static string BatchClose2XMLstr = "<request><TType>8</TType></request>";
        public static XmlDocument[] KeyInXML = new XmlDocument[2], SwipeXML = new XmlDocument[2];
        public static XmlDocument BatchSummaryXML, BatchCloseXML, BatchClose2XML;
        /// <summary>
        /// 当前语言显示状态1为英文，否则为中文
        /// </summary>
        public static bool enLang;
	    public static bool Lang3;
        /// <summary>
        /// The comment maps the values as 0 for the false state, 1 for the true state and 2 for
        /// English.
        /// </summary>
        public static int LangStatus; // false > 0 :: true > 1 :: eng > 2
        /// <summary>
        /// 点菜界面的菜单按钮的行数
        /// </summary>
        public static int btRowNum;
        /// <summary>
        /// 点菜界面的菜单按钮的列数
        /// </summary>
        public static int btColNum;
        public static int CataCols;//catagory  buttons columns
        public static int CataRows;//catagory  buttons rows
        public static int MonitorCols;//monitor  buttons columns
        public static int MenuFontShowSize;
        public static bool MenuFontShowBold;

        public static int MenuListFontShowSize;
        public static bool MenuListFontShowBold;

        public static ClientSession cSession;//ClientSession

        public static DataTable menudatatable;//menu table
        public static DataTable menudatatableNoSp;
        /// <summary>
        /// 特色菜数据table
        /// </summary>
        public static DataTable quicksptable;
        public static DataTable popupsptable;
        /// <summary>
        /// 菜单类别数据table
        /// </summary>
        public static DataTable menucattable;//Menucategory table
        public static DataTable menucattableAll;
        /// <summary>
        /// 打印机选择设置table
        /// </summary>
        public static DataTable printsettable;//Printchoice table
        /// <summary>
        /// 特色菜类别table
        /// </summary>
        public static DataTable spcattable;//Special category table
        /// <summary>
        /// 桌台数据table
        /// </summary>
        public static DataTable roomdatatable;//Table data
        public static DataTable specialdatatable;//special item table
        public static DataTable tablesectiondatatable;//table section table
        public static DataTable destb;//discount table
        /// <summary>
        /// 最新的套餐类别table
        /// </summary>
        public static DataTable comboinfotable;//latest combo categoty
        /// <summary>
        ///结账方式表
        /// </summary>
        public static DataTable spMethodTB;//check out method data table
        /// <summary>
        /// 订单类型table
        /// </summary>
        public static DataTable OrderTypeTB;
        public static DataTable CallInPhoneTable;
        /// <summary>
        /// 桌台types表
        /// </summary>
        public static DataTable tbdatatable;//Table types table
        /// <summary>
        /// 优惠券使用情况表
        /// </summary>
        public static DataTable CouponTable;//coupon condtion table
        /// <summary>
        /// Both caller-ID counters start at 0, meaning no call has been queued yet.
        /// </summary>
        public static int callidOnQueue = 0;//max callid in destck

        public static int maxCallidQueue = 0;//max history callid 
        public static int showCallButtonNo = 0;

        public static CallerCollection callerList = new CallerCollection();//caller collection
        public static DataTable zipdatatable;                               //Zipcode table
        /// <summary>
        /// 订单数据table
        /// </summary>
        public static DataTable ordertable;                                 //orders data table
        /// <summary>
        /// 发票数据表
        /// </summary>
        public static DataTable invoiceTable;                               //invoice table

        public static DataTable Printpre;                                   //配置界面中存储的打印机的配置信息
        public static DataTable DtLang;//多语言表

        public static DataTable emdatatable;//employee table
        public static DataTable OtNotesTable;

        public static DataSet dsMenu = new DataSet();//菜单的dataset
        public static DataSet dsSpecial = new DataSet();//特色菜的dataset

        public static ArrayList streetnames;//adressnames

        public static System.Drawing.Bitmap Tmpbmp;
	    public static System.Drawing.Bitmap mapbmp;
        public static string mapPath;
        public static DataTable DTconfig;                                   //存储配置表
        public static DataTable DTsetting;                                  //存储设置表
        public static DataTable printertb;                                  //存储打印机的表
        public static DataTable menusetting;

        public static string[] cbnt;                                        //combo button names Chinese
        public static string[] ebnt;                                        //combo button names English

        /// <summary>
        /// 当前客户端窗体的宽度
        /// </summary>
        public static int WinFormWidth;
        /// <summary>
        /// 当前客户端窗体的高度
        /// </summary>
        public static int WinFormHeight;
        /// <summary>
        /// POS使用的原始数据库名称（读取点菜表、桌台表、客户表等之用）
        /// </summary>
        public static string DBLite;
        /// <summary>
        /// POS使用的数据库名称（读取配置和设置表之用）
        /// </summary>
        public static string DBConfig;
        /// <summary>
        /// POS使用的数据库名称（读取点菜表、桌台表、客户表等之用）
        /// </summary>
        public static string DBname = null;
        /// <summary>
        /// 服务器的主机名
        /// </summary>
        public static string ServerName;
        /// <summary>
        /// 服务器的Station Number
        /// </summary>
        public static string ServerCode;
        /// <summary>
        /// POS所用账户名称
        /// </summary>
        public static string UserName;
        /// <summary>
        /// POS所用账户密码
        /// </summary>
        public static string UserPass;
        /// <summary>
        /// Log数据库名字
        /// </summary>
        public static string LogDBname = null;
        /// <summary>
        /// 测试MAc激活，但不授权
        /// </summary>
        public static bool TestMAC;
        /// <summary>
        /// 系统的时间是否有变化
        /// </summary>
        public static bool sysTimeChg;
        /// <summary>
        /// Mac cpu hardware
        /// </summary>
        public static string maccpuhdd;
        /// <summary>
        /// 从服务器获取到的时间和POS的时间的差值
        /// </summary>
        public static string appendtime;
        /// <summary>
        /// POS机的星期
        /// </summary>
        public static int wsPosday;
        /// <summary>
        /// 如果点击了自动后台覆盖到数据库，则都为True
        /// </summary>
        public static bool AutoPostWorking = false;
        /// <summary>
        /// 点击了自动后台覆盖的月份
        /// </summary>
        public static int AutoPostMonth;
        /// <summary>
        /// 手动点了关闭本月数据至Manage之后进行自动覆盖上条数据打开之前一个月数据
        /// </summary>
        public static bool AutoCloseManage = false;
        /// <summary>
        /// 菜单显示的时候附加选项信息的连接符
        /// </summary>
        public static string splitbagid;
        /// <summary>
        /// 是否打印序列
        /// </summary>
        public static bool blnPrintSeq;
        /// <summary>
        /// 点菜界面是否显示序列
        /// </summary>
        public static bool blnShowSeq;
        /// <summary>
        /// 是否有打印序列（原始数据有没有打印序列文件）
        /// </summary>
        public static bool blnHasPrintSeq;
        /// <summary>
        /// 是否有菜单显示序列（原始数据是否有序列文件）
        /// </summary>
        public static bool blnHasShowSeq;
        /// <summary>
        /// 快捷键是否排出序列
        /// </summary>
        public static bool blnShowQuickSpSeq;
        /// <summary>
        /// 特色菜类是否排序列
        /// </summary>
        public static bool blnShowSpecialCatSeq;
        /// <summary>
        /// 自动给菜单中的可用菜单赋予打印序列号，这个表示赋予的最大值是多少
        /// </summary>
        public static int maxSection;

        /// <summary>
        /// POS界面中选择的订单类型的文字
        /// </summary>
        public static string[] OrdertypesCn = new string[7] { "堂食", "外卖", "送货", "等位", "账单", "宴会", "预定" };
        /// <summary>
        /// POS界面中选择的订单类型的文字
        /// </summary>
        public static string[] OrdertypesEn = new string[7] { "Eat in", "Walk in", "Delivery", "Wait list", "Bill", "Party", "Reservation" };
        /// <summary>
        /// OrderPre has eight entries while OrdertypesCn and OrdertypesEn have seven. Index 7,
        /// "CARRYOUT", has no matching display text in those arrays. Indexes 1, 4 and 5 are "NONE".
        /// </summary>
        public static string[] OrderPre = new string[8] { "EAT-IN", "NONE", "DELIVERY",  "WAITLIST", "NONE", "NONE", "RESERVATION", "CARRYOUT" };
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

        public static string hf1 = "";
        public static string hf2 = "";

        public static string[] DishColor;
        public static string[] DishColorArr;
        /// <summary>
        /// There are five default colours, so anything that indexes into this array must stay
        /// within 0 to 4.
        /// </summary>
        public static Color[] defColor = {   Color.FromArgb(194, 200, 255),
                                    Color.FromArgb(204, 255, 204),
                                    Color.FromArgb(255, 255, 153),
                                    Color.FromArgb(255, 204, 204),
                                    Color.FromArgb(255, 178, 102)    };

        /// <summary>
        /// 中文所有的附加选项
        /// </summary>
        public static string[] specialMethodCN = new string[] { "不辣", "微辣", "中辣", "重辣", "特辣", "火开", "火开十分",
                                                            "火开五分钟", "无汤", "免醋", "醋汁", "完整采购", "煮生", "煮熟", "剥皮", "马赛克", "清蒸", "爆炒", "油炸",
                                                            "过双醋", "过双油", "过双水", "过醋1次", "清淡少油", "酱料? @",
                                                            "佐酱? @","不加蔬菜","清炒不加蔬菜",
                                                            "不加椒丝","不加葱","不加香菜",
                                                            "备注? @"};
        /// <summary>
        /// 英文所有的附加选项选项
        /// </summary>
        public static string[] specialMethod = new string[] { "NOT HOT","WEAK SPICY","SPICY","STRONGLY SPICY","EXTREMELY SPICY",
                                                            "BOIL","BOIL FOR 10MIN","BOIL FOR 5MIN","WITHOUT SOUP","NO VINEGAR","VINEGAR-HOT",
                                                            "NO VEGETABLES","COOK UN-DONE","WELL DONE","PEELED","MOSAIC","STEAMED","FLASH FRIED",
                                                            "FRIED","VINEGAR X2","OIL X2","WATER X2","VINEGAR X1","LESS OIL","SAUCE? @","DIP? @","NO VEGETABLE",
                                                            "NO AUG","NO PEPPER","NO SCALLION","NO CILANTRO","NOTE? @"};
        public static string specialtext = "";
        public static string specialtext2 = "";

        public static string GeoLocation = "";
        public static string DistanceDcharge = "";

        public static string[] stafftypes = new string[8]{"Manager","Supervisor","Bartender","Driver","Waiter/Waitress","Cashier","Other1","Other2"};
        /// <summary>
        /// 税率
        /// </summary>
        public static double TAX = 0;
        /// <summary>
        /// 堂食的外卖费
        /// </summary>
        public static double TAX1 = 0;
        /// <summary>
        /// 外卖和送货TAX1不为0时
        /// </summary>
        public static double TAX2 = 0;
        /// <summary>
        /// 外卖的外卖费
        /// </summary>
        public static double TAX3 = 0;

        public static string[] HotKeyName;
        public static int[] HotKeyValue;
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
        /// 打印订单号时是否打印
        /// </summary>
        public static bool TodaysIDPrint;
        /// <summary>
        /// Manage中Reprint选中Packagelist和AllBill之时的打印机
        /// </summary>
        public static bool PackagePrintToDefault;
        /// <summary>
        /// 点击打印的时候是否开启地图打印，点击地图按钮来产生
        /// </summary>
        public static bool automapprinting = false;
        /// <summary>
        /// 最小的配送额
        /// </summary>
        public static int mindelcharamt;
        /// <summary>
        /// 订单的类型
        /// </summary>
        public static int OrderType;
        /// <summary>
        /// 客户的信息
        /// </summary>
        public static string RESTARAUNT,currentAreaCode;
        /// <summary>
        /// 附加信息中的Street
        /// </summary>
        public static string streetname;
        /// <summary>
        /// 附加信息中的City
        /// </summary>
        public static string cityname;
        /// <summary>
        /// 附加信息中的State
        /// </summary>
        public static string statename;
        /// <summary>
        /// 附加信息中的zipcode
        /// </summary>
        public static string zipcode;
        public static string address;
        public static string Origin;
        public static string telinfo;
        public static string faxinfo;
        public static string    resname; public static string   resname2; public static string   email;
        public static Image LogoImage;

        #region 电子秤的指令字符串
        public static string ScaleInitString;
        public static double DScaleWeight;
        #endregion
        /// <summary>
        /// 打印到厨房的菜名语种(0:默认中文1:中文+英文2:英文)
        /// </summary>
        public static int kitchenPrintLang=0;

        /// <summary>
        /// 自助餐时间设置第一次提醒时间（分钟）
        /// </summary>
        public static int gBuffetWarningTime;
        /// <summary>
        /// 自助餐时间设置第二次提醒时间（分钟）
        /// 如果超过这段时间（gBuffetTimeLimit），桌台自动闪烁；v2.9.3.5以后根据菜品判断
        /// </summary>
        public static int gBuffetTimeLimit;

        /// <summary>
        /// 一个打印机一行可以打印几个字符
        /// </summary>
        public static int PrintChrPix;
        /// <summary>
        /// GST 税率
        /// </summary>
        public static double GstTax;
        /// <summary>
        /// PST 税率
        /// </summary>
        public static double PstTax;
        /// <summary>
        /// 打开柜台钱箱的串口总命令
        /// </summary>
        public static string cashdrawerport;
        /// <summary>
        /// 是否有礼卡作为付款方式，打开钱箱的付款代码
        /// </summary>
        private static int[] cashdrawercodes = { 5, 7, 8, 9, 12, 13 };

        /// <summary>
        /// 付款方式
        /// {Cash,Check,Credit Card,Other,Online,Fake Card,Prepaid,Billing,InStore,DiscountUsed,ApplePay,GooglePay,GiftCard,CanadaVenmo,
        /// CardPOINT,EBT_Cash,EBT_Food,AlipayDaxue}
        /// </summary>
        public static string[] hashpayment = new string[]{"CASH","CHECK","CREDITCARD","OTHER","ONLINE","FAKECARD",
                                               "PREPAID","BILLING","INSTORE","DISCOUNT","APPLEPAY","GOOGLEPAY",
                                               "GIFTCARD", "CANADAVENMO", "CARDPOINT", "EBT_CASH", "EBT_FOOD", "ALIPAYDAXUE"};

        /// <summary>
        /// 付款方式                                         
        /// {现金, 支票, 信用卡, 其他, 网上支付, 虚假, 预付卡, 自办信用卡, 店内支付 }
        /// </summary>
        public static string[] shashpayment = new string[] { "现金", "支票", "信用卡", "其他", "网上支付", "虚假", "预付卡", "自办信用卡", "店内支付"
                                                              ,"优惠使用", "苹果支付", "谷歌支付", "礼品卡","加拿大支付宝","智码宝",
                                               "EBT现金","EBT食品", "支付宝大学团购"};
        /// <summary>
        /// This differs from shashpayment only in the spaced cash label at index 0. It keeps the
        /// same length and order as that array.
        /// </summary>
        public static string[] shashpayment2 = new string[] { "现  金", "支票", "信用卡", "其他", "网上支付", "虚假", "预付卡", "自办信用卡", "店内支付" 
                                                              ,"优惠使用", "苹果支付", "谷歌支付","礼品卡",
                                               "加拿大支付宝","智码宝", "EBT现金","EBT食品", "支付宝大学团购"};
        //CCTransactionType for secdata
        public static string[] ccTransactionType = { "NONE", "CHARGE", "REFUND", "AUTHORIZEONLY", "CAPTURETRANSACTION", "CHECKCLOSE", "CREDITINIFILE" };
        /// <summary>
        /// 漂亮的界面display other language
        /// </summary>
        public static string PosStyle;
        /// <summary>
        /// 是否是主机
        /// </summary>
        public static bool isHost;
        /// <summary>
        /// 营业起始时间(hour part) 凌晨1点=01:00:00这里iStarthour=1
        /// </summary>
        public static int iStartHour;
        /// <summary>
        /// 默认加载页面
        /// </summary>
        public static int DefaultLoadPage;
        public static string TimeString;

        /// <summary>
        /// 是否有Caller ID
        /// </summary>
        public static bool CallIDflag = false;
        /// <summary>
        /// 电话modem串口
        /// </summary>
        public static string ComPortStr;
        /// <summary>
        /// 扫描电话modem时间间隔
        /// </summary>
        public static int ScanCallerModemInterval;
        /// <summary>
        /// 电话modem Baud rate （波特率，通过真和端口的每秒bit 数）
        /// </summary>
        public static int CallerModemBaudRate;
        /// <summary>
        /// 电话modem缓冲大小
        /// </summary>
        public static int CallerModemBufferSize;
        /// <summary>
        /// 电子秤Baud rate
        /// </summary>
        public static int ScaleComBaudRate;
        /// <summary>
        /// 电话modem串口名字
        /// </summary>
        public static int[] ComPorts;
        /// <summary>
        /// 电话modem初始化字符 ATZ是自动判断波特率命令，&000对串口监听的数据进行缓冲等等
        /// </summary>
        public static string ModemInitString;
        
        /// <summary>
        /// 以电话号码作为索引，phoneTable表中的最大索引号（每增加一条加1）
        /// </summary>
        public static int maxPhoneInfoId;
        
        /// <summary>
        /// 目前新的来电号码
        /// </summary>
        public static string NewCallNum;
        /// <summary>
        /// 目前新来电的人的名字
        /// </summary>
        public static string NewCallName;

        /// <summary>
        /// 关闭POS界面的时候，如果HasNewCall==true则不允许关闭POS
        /// </summary>
        public static bool HasNewCall;
        
        
        public static bool CallFrom;
        /// <summary>
        /// 客户开启POS之后自动呼入的电话号码
        /// </summary>
        public static string autoInPhoneNum;

        public static bool HasClickPhone;
       
        public static DateTime dtStartDate;
        public static DateTime dtEndDate;
        public static int orderTypeFilter;
        public static OrderRecordCollection recordList = new OrderRecordCollection();
        public static double dbOrdersTotal;
        public static bool DeleteOrderOK;
        /// <summary>
        /// 从信息对话窗口输入Login之后就为True
        /// </summary>
        public static bool isLogin;
        public static int adminRole;
        public static int adminID;
        public static DataTable ManagerRightTable;
        /// <summary>
        /// The six sizes are fixed and read-only, so they are reached by position.
        /// </summary>
        public static readonly Size[] sizes = new[] { new Size(120, 20), new Size(170, 90), new Size(180, 180),
                                                    new Size(340, 80),new Size(210, 75),new Size(270, 158)
                                                };
        public static DataTable tbTimeStatus;
        public static int currroomid;
        public static Form rootForm;
        public static Form ManageOrderForm;
        public static frmSetOrder OrderForm;
        public static frmtableSelect TableForm;
        public static bool TableAutoRefresh;
        /// <summary>
        /// POS界面的form    
        /// POS界面触发后新打开的form行为检测（非trigger type form）如果无新点菜界面，OrderFormAct=false到关闭为止为true
        /// 如果触发新点菜界面，OrderFormAct=true到该界面关闭为止
        /// </summary>
        public static frmMainMenu HomeForm;
        /// <summary>
        /// This starts as false and is true while an order screen opened from the POS screen is
        /// still open.
        /// </summary>
        public static bool OrderFormAct = false;
        public static bool TelFormAct = false;
        /// <summary>
        /// POS界面auto phone窗口触发后的行为检测：是否在auto phone窗口选择添加，选择后为True，到订单关闭的前一个窗口为止
        /// </summary>
        public static bool AutoPhone;
        public static bool ChangeColRow;
        public static int AutoPhoneWaiterID;
        public static bool splitTagInOrder;
        public static bool splitOrderSendAll;
        public static bool SplitOrderFinish;
        public static bool ComeFromtable,PaySplitOrderFromtable,CloseSplitOrderFromtable;
        public static bool PrintCustomerInformationToKitchen;//是否要打印会员信息MEMBER
        public static bool DefaultShowAllOrderTypeInOrderList;
        /// <summary>
        /// This starts as true and stays true only when copying the original data into the log
        /// database finished correctly.
        /// </summary>
        public static bool dbSync=true;//数据从原本数据记载入log数据时是否是正确结束的   目的是：当log数据loading过程中出错的话，从manage界面重启Online order模式时数据还是从原来的数据库读取/
        public static string LabelTodaysID;
        public static string LabelDishID;
        public static string LabelDishIndex;
        public static string LabelCombDishID;
        public static int Labelquant;
        public static int Labelcurrquant;

        public static int WaiterID;
        public static int WaiterRole;
        public static string preAcctNo;
        public static string preExpDate;
        public static bool preSetCredit;
        #endregion
        /// <summary>
        /// 开店暂停当天没有生成order的文件（如果生成过文件）的话
        /// </summary>
        public static bool isOpenOrderAutoClose;
        
        public static string website;
        public static string subdir;

        public static bool POSOrder = false;//不是CAHS check模型的时候为false
        /// <summary>
        /// 地图打印
        /// </summary>
        public static MapPoint.Map oMap;
        public static AxMapPoint.AxMappointControl MPC1;
        public static MapPointDistance MapDistance;
        public static bool HadLoadFrmCustInfo = false;//会员加载表

        public static int PreTodaysID = 0;
        /// <summary>
        /// 是否在披萨界面加载之前选择显示菜单为“旧菜单”
        /// 最后选择为“组合套餐”的话，为false
        /// </summary>
        public static bool TempOnlyNewMenuInReprint = false;


        public static ArrayList ListDelDate = new ArrayList();
        /// <summary>
        /// save info from datagridrow see class StoreGridDraw、
        /// flag==1 ok bulid flag==2 cross out flag==3 specialPrint flag==4 special cooking method
        /// </summary>
        public static ArrayList ListDelDrawOld = new ArrayList();
        /// <summary>
        /// save new info see class StoreGridDraw
        /// </summary>
        public static ArrayList ListDelDrawNew = new ArrayList();
        /// <summary>
        /// Log File
        /// </summary>
        public static StreamWriter CreditLogFile;
        /// <summary>
        /// 一行可以打印几个字符，用于Esc模式
        /// </summary>
        public static int ESCModePrinterCharPerLine = 40;
        /// <summary>
        /// 分割两个菜的线Esc模式
        /// </summary>
        public static string EscLine = "";

        public static int PageNumPrint;
        /// <summary>
        /// 网页版的相关配置选项
        /// </summary>
        public static bool WBTClient = false;
        public static int PrintThreadSleep;//ms
        public static string VoidedDishTagPrintCnText;
        public static string AdditionDishTagPrintCnText;
        public static bool netOrderOnline;
        public static string netOrderLink;
        
        public static int SN_Num;
        public static int WakeUpPrinter;
        /// <summary>
        ///条形码reader暂停的时候为True(当界面变化的时候暂停但没有启动启动一个POS界面焦点需要触发刷新） 
        /// </summary>
        public static bool pauseBarCodeScan;
        /// <summary>
        /// 用来记录最后一次打印的时间，当有手机点菜的时候用于打印机重启Ping，最后一次打印和目前的打印超过一定的时间只能重新检查打印机似否就绪才打印
        /// </summary>
	    public static string lastPrintTime;
	    
        public static bool lastPrinterPing = true;

        [DllImport("wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true)]
        static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        [DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = CharSet.Auto)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPTStr)] string strPrinterName, out IntPtr ptrPrinter, IntPtr ptrDefalut);
        /// <summary>
        /// ExactSpelling is set and the entry point is named GetPrinterA, so the runtime binds the
        /// ANSI export exactly as written. It does not pick an A or W variant.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "GetPrinterA", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool GetPrinter(IntPtr hPrinter, int dwLevel, IntPtr pPrinter, int dwBuf, out int dwNeeded);
        /// <summary>
        /// dwCount is a number of bytes, not characters, even though CharSet is Unicode, because
        /// pBytes is passed as a raw byte array.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, Byte[] pBytes, int dwCount, ref int dwWritten);
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, int level, ref DOCINFOW pDI);
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", CharSet = CharSet.Auto)]
        public static extern bool ClosePrinter(IntPtr ptrPrinter);
        [DllImport("winspool.drv", EntryPoint = "AddJob", CharSet = CharSet.Auto)]
        public static extern bool AddJob(IntPtr ptrPrinter, Int32 iLevel, IntPtr ptrJob, Int32 iSize, out int iCpSize);
        [DllImport("winspool.drv", EntryPoint = "ScheduleJob", CharSet = CharSet.Auto)]
        public static extern bool ScheduleJob(IntPtr ptrPrinter, Int32 JobID);

        /// <summary>
        /// The LASTINPUTINFO passed in must have its size field set before the call, or the call
        /// fails. Its time field comes back as a tick count from the last keyboard or mouse input.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Calling this with -1 for both sizes asks Windows to trim the working set of the given
        /// process.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        //retrieves the Web site (GetWebStatus) online support subdirectory 


        public static bool GetWebStatus()
        {
            string myString = "";
            // Create a new WebClient instance.
            using (WebClient myWebClient = new WebClient())
            {
                try
                {
                    // The phone number is stripped of the "Tel:" or "TEL:" prefix, brackets,
                    // hyphens and spaces before it goes into the query, so "Tel: (555) 123-4567"
                    // is sent as "5551234567". Commas are removed from the restaurant name. If
                    // telinfo or resname is null, the Replace call throws inside the try, and the
                    // method returns false.
                    string url = website + subdir + "/supportrest.php?tel=" + telinfo.Replace("Tel:", "").Replace("TEL:", "").Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "")
                                + "&computer=" + Dns.GetHostName() + "&restaurant=" + resname.Replace(",", "") + "&zipcode=" + zipcode + "&state=" + statename;
                    myString = myWebClient.DownloadString(url);
                    // Only a reply that is exactly "Jalnoto0" after trimming counts as active. An
                    // empty reply, any other text, a network error or an HTTP error all give
                    // false. No exception leaves this method.
                    if (myString.Trim() == "Jalnoto0")//收到的是指定字符
                        return true;
                }
                catch { return false; }
            }
            return false;
        }

        public static bool GetOnlineSuppportStatus()
        {
            string myString = "";
            // Create a new WebClient instance.
            using (WebClient myWebClient = new WebClient())
            {
                try
                {
                    // This builds the same query string as GetWebStatus, but sends it to a
                    // different page. The two methods must strip the phone number in the same way
                    // so the server sees one identity for both checks.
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
            get
            {
                // If both address and telinfo are empty, this returns telinfo as it is, so the
                // result may be null or empty. When both are set, they are joined with
                // Globals.sLF, which puts the phone number on its own line after the address.
                if (address == null || address == string.Empty)
                    return telinfo;
                else if (telinfo == null || telinfo == string.Empty)
                    return address;
                else
                    return address + Globals.sLF + telinfo;
            }
        }

        #region a array of characters
        public static string[] fullword = new string[] { "~", "！", "@", "#", "!", "$", "%", "^", "&", "*", "(", ")", "+", "`", "-", "=", "{", "}", "_", "|", "：", "?", ">" };
        #endregion

        public static void loadCataAll()
        {
            // The config flag picks the source of the category data. When it is set, categories
            // are read straight from MySQL through MainLib. Otherwise they come from the local
            // SQLite copy through MainLibLite.
            if (CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) MainLib.loadCataAll(); else MainLibLite.loadCataAll();
        }

        private static bool Recived;
    }
}
