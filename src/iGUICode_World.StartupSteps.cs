/*
 * Builds the world screen's startup state over many frames: OneByFrame_Start runs one numbered
 * step per call and advances the shared counter g_n_OneByFrame_Start, showing progress through
 * progressBar2. Along the way it loads URL values from XML_DB, binds the rank, chat, friends and
 * achievement widgets, registers the scene's labels, buttons and containers into collections,
 * applies language and region, sets the interstitial timer state, sizes the track and car sliders,
 * and starts connection checks. The default step copies billing readiness and pushes the counter
 * past the guard, so later calls return at once. The file also declares the menu, language,
 * version and URL fields the rest of the partial class shares.
 */
using UnityEngine;
using iGUI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;



public partial class iGUICode_World : MonoBehaviour
{
  bool g_b_Internet = true;

  /// <summary>
  /// Current and previous menu identifiers are held as strings; the current one starts at "0" and
  /// the previous one starts empty.
  /// </summary>
  public string g_str_Menu_Cur = "0";
  public string g_str_Menu_Pre = string.Empty;
  private System.DateTime g_DT_Time = new System.DateTime(2016, 01, 01, 0, 0, 0);
  List<int> g_myInt = new List<int>();
  /// <summary>
  /// Starts at -1, below any list index, so no colour index is set until other code assigns one.
  /// </summary>
  public int g_n_Cur_Sel_Car_Color = -1;

  private int g_n_InterAd_Mode = -1;

  private string g_lang_table_name = "Language_world_";

  /// <summary>
  /// Also starts at -1, below any valid index, until a car detail entry is chosen.
  /// </summary>
  public int g_n_Car_Detail_Sel = -1;
  public bool g_bCheck_FBNew = true;

  public bool g_bReqGameInit = true;
  public bool g_b_ReqPreInit = true;

  string g_str_last_page = string.Empty;

  public string g_str_Lang = "ENG";
  public string g_str_OnlineRoom_Header = "ACARPT";

  /// <summary>
  /// One version string per platform; all three start with the same value.
  /// </summary>
  public string g_str_0_ver_platform_google = "1.1.5";
  public string g_str_2_ver_platform_ios = "1.1.5";
  public string g_str_4_ver_platform_amazon = "1.1.5";

  /// <summary>
  /// These URL and text fields use the anti-cheat ObscuredString type, which keeps the value
  /// encoded in memory. They start empty and are filled from XML_DB in step 1 of OneByFrame_Start,
  /// so anything reading them before that step gets an empty string.
  /// </summary>
  private ObscuredString      g_PostIndivUrl = string.Empty;
  public ObscuredString      g_POst_GameInitUrl = string.Empty;
  public ObscuredString      g_POst_Check_Region = string.Empty;

  public ObscuredString      g_PostText = string.Empty;

  private ObscuredString      g_GetIndvDailyTotalUrl = string.Empty;

  /// <summary>
  /// Public field, so Unity can serialize it and show it in the inspector; the value 15 applies
  /// unless the scene overrides it.
  /// </summary>
  public int getLimitScore = 15;

  string g_str_AddCoins_PrevMenu = string.Empty;

  private float g_f_Open_FadeOutRate = 2.0f;


  /// <summary>
  /// Static, so every instance and any other class see the same file name.
  /// </summary>
  public static string screenshotFilename = "someScreenshot.png";

  /// <summary>
  /// Called from step 3 of OneByFrame_Start, just before Car_Skin_Init. Its body is empty, so step
  /// 3 currently does only the skin initialisation.
  /// </summary>
  private void AfterLoad()
  {

  }

  /// <summary>
  /// Prints diagnostic output only: it flattens a fixed escaped JSON string into pieces and prints
  /// each piece between marker lines.
  /// </summary>
  private void test()
  {
    // The literal holds a JSON object inside a string value of another JSON object, so quotes and
    // backslashes are escaped at two depths.
    string a = "{\\\"json\\\":\\\"{\\\\\\\"orderId\\\\\\\":\\\\\\\"ORDER_ID_PLACEHOLDER\\\\\\\",\\\\\\\"packageName\\\\\\\":\\\\\\\"com.wellador.armoredcar\\\\\\\",\\\\\\\"productId\\\\\\\":\\\\\\\"com.wellador.armoredcar.coins50k\\\\\\\",\\\\\\\"purchaseTime\\\\\\\":1393900578698,\\\\\\\"purchaseState\\\\\\\":0,\\\\\\\"purchaseToken\\\\\\\":\\\\\\\"PURCHASE_TOKEN_PLACEHOLDER\\\\\\\"}\\\",\\\"signature\\\":\\\"SIGNATURE_PLACEHOLDER\\\"}";
    // Opening braces, backslashes, quotes, newlines and tabs are removed in this order. Closing
    // braces are not removed, so they stay attached to the last value of each object.
    a = a.Replace("{", string.Empty);
    a = a.Replace("\\", string.Empty);
    a = a.Replace("\"", string.Empty);
    a = a.Replace("\n", string.Empty);
    a = a.Replace("\t", string.Empty);

    // Splitting on both ':' and ',' puts keys and values into one flat array. Because the inner
    // object's braces and quotes were stripped, the outer key "json" is followed directly by the
    // inner key "orderId" rather than by a value, so pieces do not strictly alternate between key
    // and value.
    string[] SplitValue = a.Split(':',',');
    print("==========");
    print(a);
    print("++++++++++");
    for (int n = 0; n < SplitValue.Length; n++)
    {
      print(SplitValue[n]);
    }
    print("==========");
  }

  /// <summary>
  /// Called once from step 4 of OneByFrame_Start. It appends the scene's iGUI labels, then buttons,
  /// then containers to three collections. Within each collection the order of these calls sets
  /// each control's position relative to the others, so inserting or moving a line shifts the
  /// position of every later control.
  /// </summary>
  private void Add_Label_To_Bank()
  {
    // Labels go in ascending number order. Numbers absent from this list are not registered and
    // keep whatever handling they have elsewhere.
    g_lis_igui_lbl.Add(label1);
    g_lis_igui_lbl.Add(label2);
    g_lis_igui_lbl.Add(label3);
    g_lis_igui_lbl.Add(label4);
    g_lis_igui_lbl.Add(label5);
    g_lis_igui_lbl.Add(label6);
    g_lis_igui_lbl.Add(label7);
    g_lis_igui_lbl.Add(label8);

    g_lis_igui_lbl.Add(label9);
    g_lis_igui_lbl.Add(label10);
    g_lis_igui_lbl.Add(label11);
    g_lis_igui_lbl.Add(label12);
    g_lis_igui_lbl.Add(label13);
    g_lis_igui_lbl.Add(label14);
    g_lis_igui_lbl.Add(label15);
    g_lis_igui_lbl.Add(label16);
    g_lis_igui_lbl.Add(label17);
    g_lis_igui_lbl.Add(label18);
    g_lis_igui_lbl.Add(label19);
    g_lis_igui_lbl.Add(label20);
    g_lis_igui_lbl.Add(label21);
    g_lis_igui_lbl.Add(label22);
    g_lis_igui_lbl.Add(label23);
    g_lis_igui_lbl.Add(label24);
    g_lis_igui_lbl.Add(label25);

    g_lis_igui_lbl.Add(label26);
    g_lis_igui_lbl.Add(label27);
    g_lis_igui_lbl.Add(label28);
    g_lis_igui_lbl.Add(label29);
    g_lis_igui_lbl.Add(label30);
    g_lis_igui_lbl.Add(label31);
    g_lis_igui_lbl.Add(label32);
    g_lis_igui_lbl.Add(label33);
    g_lis_igui_lbl.Add(label34);
    g_lis_igui_lbl.Add(label35);
    g_lis_igui_lbl.Add(label37);
    g_lis_igui_lbl.Add(label38);
    g_lis_igui_lbl.Add(label39);
    g_lis_igui_lbl.Add(label40);
    g_lis_igui_lbl.Add(label41);
    g_lis_igui_lbl.Add(label42);
    g_lis_igui_lbl.Add(label43);
    g_lis_igui_lbl.Add(label44);
    g_lis_igui_lbl.Add(label45);
    g_lis_igui_lbl.Add(label46);
    g_lis_igui_lbl.Add(label47);
    g_lis_igui_lbl.Add(label48);
    g_lis_igui_lbl.Add(label49);
    g_lis_igui_lbl.Add(label50);
    g_lis_igui_lbl.Add(label51);
    g_lis_igui_lbl.Add(label52);
    g_lis_igui_lbl.Add(label53);
    g_lis_igui_lbl.Add(label54);
    g_lis_igui_lbl.Add(label55);
    g_lis_igui_lbl.Add(label56);
    g_lis_igui_lbl.Add(label57);
    g_lis_igui_lbl.Add(label58);
    g_lis_igui_lbl.Add(label59);
    g_lis_igui_lbl.Add(label60);
    g_lis_igui_lbl.Add(label61);
    g_lis_igui_lbl.Add(label62);
    g_lis_igui_lbl.Add(label63);
    g_lis_igui_lbl.Add(label64);
    g_lis_igui_lbl.Add(label65);
    g_lis_igui_lbl.Add(label66);
    g_lis_igui_lbl.Add(label67);
    g_lis_igui_lbl.Add(label68);
    g_lis_igui_lbl.Add(label69);
    g_lis_igui_lbl.Add(label70);
    g_lis_igui_lbl.Add(label71);
    g_lis_igui_lbl.Add(label72);
    g_lis_igui_lbl.Add(label73);
    g_lis_igui_lbl.Add(label74);
    g_lis_igui_lbl.Add(label75);
    g_lis_igui_lbl.Add(label76);
    g_lis_igui_lbl.Add(label77);
    g_lis_igui_lbl.Add(label78);
    g_lis_igui_lbl.Add(label79);
    g_lis_igui_lbl.Add(label80);
    g_lis_igui_lbl.Add(label81);
    g_lis_igui_lbl.Add(label82);
    g_lis_igui_lbl.Add(label83);
    g_lis_igui_lbl.Add(label84);
    g_lis_igui_lbl.Add(label85);
    g_lis_igui_lbl.Add(label86);
    g_lis_igui_lbl.Add(label87);
    g_lis_igui_lbl.Add(label88);
    g_lis_igui_lbl.Add(label89);
    g_lis_igui_lbl.Add(label90);
    g_lis_igui_lbl.Add(label91);
    g_lis_igui_lbl.Add(label92);
    g_lis_igui_lbl.Add(label93);
    g_lis_igui_lbl.Add(label94);
    g_lis_igui_lbl.Add(label95);
    g_lis_igui_lbl.Add(label96);
    g_lis_igui_lbl.Add(label97);
    g_lis_igui_lbl.Add(label98);
    g_lis_igui_lbl.Add(label99);
    g_lis_igui_lbl.Add(label100);
    g_lis_igui_lbl.Add(label101);
    g_lis_igui_lbl.Add(label102);
    g_lis_igui_lbl.Add(label103);
    g_lis_igui_lbl.Add(label104);
    g_lis_igui_lbl.Add(label105);
    g_lis_igui_lbl.Add(label106);
    g_lis_igui_lbl.Add(label107);
    g_lis_igui_lbl.Add(label108);
    g_lis_igui_lbl.Add(label109);
    g_lis_igui_lbl.Add(label110);
    g_lis_igui_lbl.Add(label111);
    g_lis_igui_lbl.Add(label112);
    g_lis_igui_lbl.Add(label113);
    g_lis_igui_lbl.Add(label114);
    g_lis_igui_lbl.Add(label115);
    g_lis_igui_lbl.Add(label116);
    g_lis_igui_lbl.Add(label117);
    g_lis_igui_lbl.Add(label118);
    g_lis_igui_lbl.Add(label119);
    g_lis_igui_lbl.Add(label120);
    g_lis_igui_lbl.Add(label121);
    g_lis_igui_lbl.Add(label122);
    g_lis_igui_lbl.Add(label123);
    g_lis_igui_lbl.Add(label124);
    g_lis_igui_lbl.Add(label125);
    g_lis_igui_lbl.Add(label126);
    g_lis_igui_lbl.Add(label127);
    g_lis_igui_lbl.Add(label128);
    g_lis_igui_lbl.Add(label129);
    g_lis_igui_lbl.Add(label130);
    g_lis_igui_lbl.Add(label131);
    g_lis_igui_lbl.Add(label132);
    g_lis_igui_lbl.Add(label133);
    g_lis_igui_lbl.Add(label134);
    g_lis_igui_lbl.Add(label135);
    g_lis_igui_lbl.Add(label136);
    g_lis_igui_lbl.Add(label137);
    g_lis_igui_lbl.Add(label138);
    g_lis_igui_lbl.Add(label139);
    g_lis_igui_lbl.Add(label140);
    g_lis_igui_lbl.Add(label141);
    g_lis_igui_lbl.Add(label142);
    g_lis_igui_lbl.Add(label143);
    g_lis_igui_lbl.Add(label144);
    g_lis_igui_lbl.Add(label145);
    g_lis_igui_lbl.Add(label146);
    g_lis_igui_lbl.Add(label147);
    g_lis_igui_lbl.Add(label148);
    g_lis_igui_lbl.Add(label149);

    g_lis_igui_lbl.Add(label153);
    g_lis_igui_lbl.Add(label154);
    g_lis_igui_lbl.Add(label155);
    g_lis_igui_lbl.Add(label156);
    g_lis_igui_lbl.Add(label157);
    g_lis_igui_lbl.Add(label158);
    g_lis_igui_lbl.Add(label159);
    g_lis_igui_lbl.Add(label160);
    g_lis_igui_lbl.Add(label161);
    g_lis_igui_lbl.Add(label162);
    g_lis_igui_lbl.Add(label163);
    g_lis_igui_lbl.Add(label164);
    g_lis_igui_lbl.Add(label165);
    g_lis_igui_lbl.Add(label166);
    g_lis_igui_lbl.Add(label167);
    g_lis_igui_lbl.Add(label168);
    g_lis_igui_lbl.Add(label169);
    g_lis_igui_lbl.Add(label170);
    g_lis_igui_lbl.Add(label171);
    g_lis_igui_lbl.Add(label172);

    g_lis_igui_lbl.Add(label178);
    g_lis_igui_lbl.Add(label179);
    g_lis_igui_lbl.Add(label180);
    g_lis_igui_lbl.Add(label181);
    g_lis_igui_lbl.Add(label182);
    g_lis_igui_lbl.Add(label183);
    g_lis_igui_lbl.Add(label184);
    g_lis_igui_lbl.Add(label185);

    g_lis_igui_lbl.Add(label277);
    g_lis_igui_lbl.Add(label278);
    g_lis_igui_lbl.Add(label279);
    g_lis_igui_lbl.Add(label280);
    g_lis_igui_lbl.Add(label281);
    g_lis_igui_lbl.Add(label282);
    g_lis_igui_lbl.Add(label283);
    g_lis_igui_lbl.Add(label284);
    g_lis_igui_lbl.Add(label285);
    g_lis_igui_lbl.Add(label286);
    g_lis_igui_lbl.Add(label287);
    g_lis_igui_lbl.Add(label288);
    g_lis_igui_lbl.Add(label289);
    g_lis_igui_lbl.Add(label290);

    g_lis_igui_lbl.Add(label292);

    g_lis_igui_lbl.Add(label311);

    g_lis_igui_lbl.Add(label324);
    g_lis_igui_lbl.Add(label328);

    g_lis_igui_lbl.Add(label348);
    g_lis_igui_lbl.Add(label356);
    g_lis_igui_lbl.Add(label357);
    g_lis_igui_lbl.Add(label358);
    g_lis_igui_lbl.Add(label359);
    g_lis_igui_lbl.Add(label360);
    g_lis_igui_lbl.Add(label361);

    g_lis_igui_lbl.Add(label369);

    g_lis_igui_lbl.Add(label374);

    // Buttons follow the same pattern and go into a separate collection from the labels.
    g_lis_igui_btn.Add(button1);
    g_lis_igui_btn.Add(button2);
    g_lis_igui_btn.Add(button3);
    g_lis_igui_btn.Add(button4);
    g_lis_igui_btn.Add(button5);
    g_lis_igui_btn.Add(button6);
    g_lis_igui_btn.Add(button7);
    g_lis_igui_btn.Add(button8);


    g_lis_igui_btn.Add(button9);
    g_lis_igui_btn.Add(button10);
    g_lis_igui_btn.Add(button11);
    g_lis_igui_btn.Add(button12);
    g_lis_igui_btn.Add(button13);
    g_lis_igui_btn.Add(button14);
    g_lis_igui_btn.Add(button15);
    g_lis_igui_btn.Add(button16);
    g_lis_igui_btn.Add(button17);
    g_lis_igui_btn.Add(button18);
    g_lis_igui_btn.Add(button19);
    g_lis_igui_btn.Add(button20);
    g_lis_igui_btn.Add(button21);
    g_lis_igui_btn.Add(button22);
    g_lis_igui_btn.Add(button23);
    g_lis_igui_btn.Add(button24);
    g_lis_igui_btn.Add(button25);
    g_lis_igui_btn.Add(button26);

    g_lis_igui_btn.Add(button27);
    g_lis_igui_btn.Add(button28);
    g_lis_igui_btn.Add(button29);
    g_lis_igui_btn.Add(button30);
    g_lis_igui_btn.Add(button31);
    g_lis_igui_btn.Add(button32);
    g_lis_igui_btn.Add(button33);
    g_lis_igui_btn.Add(button34);
    g_lis_igui_btn.Add(button35);
    g_lis_igui_btn.Add(button36);
    g_lis_igui_btn.Add(button37);
    g_lis_igui_btn.Add(button38);
    g_lis_igui_btn.Add(button39);
    g_lis_igui_btn.Add(button40);
    g_lis_igui_btn.Add(button41);
    g_lis_igui_btn.Add(button42);
    g_lis_igui_btn.Add(button43);

    g_lis_igui_btn.Add(button44);
    g_lis_igui_btn.Add(button45);
    g_lis_igui_btn.Add(button46);
    g_lis_igui_btn.Add(button47);
    g_lis_igui_btn.Add(button48);
    g_lis_igui_btn.Add(button49);
    g_lis_igui_btn.Add(button50);
    g_lis_igui_btn.Add(button51);
    g_lis_igui_btn.Add(button52);
    g_lis_igui_btn.Add(button53);
    g_lis_igui_btn.Add(button54);
    g_lis_igui_btn.Add(button55);
    g_lis_igui_btn.Add(button56);
    g_lis_igui_btn.Add(button57);
    g_lis_igui_btn.Add(button58);
    g_lis_igui_btn.Add(button59);
    g_lis_igui_btn.Add(button60);
    g_lis_igui_btn.Add(button61);
    g_lis_igui_btn.Add(button62);
    g_lis_igui_btn.Add(button63);
    g_lis_igui_btn.Add(button64);
    g_lis_igui_btn.Add(button65);
    g_lis_igui_btn.Add(button66);
    g_lis_igui_btn.Add(button67);
    g_lis_igui_btn.Add(button68);
    g_lis_igui_btn.Add(button69);
    g_lis_igui_btn.Add(button70);
    g_lis_igui_btn.Add(button71);
    g_lis_igui_btn.Add(button72);
    g_lis_igui_btn.Add(button73);
    g_lis_igui_btn.Add(button74);
    g_lis_igui_btn.Add(button75);
    g_lis_igui_btn.Add(button76);
    g_lis_igui_btn.Add(button77);
    g_lis_igui_btn.Add(button78);
    g_lis_igui_btn.Add(button79);
    g_lis_igui_btn.Add(button80);
    g_lis_igui_btn.Add(button81);
    g_lis_igui_btn.Add(button82);
    g_lis_igui_btn.Add(button83);
    g_lis_igui_btn.Add(button84);
    g_lis_igui_btn.Add(button85);
    g_lis_igui_btn.Add(button86);
    g_lis_igui_btn.Add(button87);
    g_lis_igui_btn.Add(button88);
    g_lis_igui_btn.Add(button89);
    g_lis_igui_btn.Add(button90);
    g_lis_igui_btn.Add(button91);
    g_lis_igui_btn.Add(button92);
    g_lis_igui_btn.Add(button93);
    g_lis_igui_btn.Add(button94);

    g_lis_igui_btn.Add(button95);
    g_lis_igui_btn.Add(button96);
    g_lis_igui_btn.Add(button97);
    g_lis_igui_btn.Add(button98);
    g_lis_igui_btn.Add(button99);

    g_lis_igui_btn.Add(button103);
    g_lis_igui_btn.Add(button104);

    g_lis_igui_btn.Add(button112);
    g_lis_igui_btn.Add(button113);
    g_lis_igui_btn.Add(button114);
    g_lis_igui_btn.Add(button115);
    g_lis_igui_btn.Add(button116);
    g_lis_igui_btn.Add(button117);
    g_lis_igui_btn.Add(button118);
    g_lis_igui_btn.Add(button119);
    g_lis_igui_btn.Add(button120);
    g_lis_igui_btn.Add(button121);
    g_lis_igui_btn.Add(button122);
    g_lis_igui_btn.Add(button123);
    g_lis_igui_btn.Add(button124);
    g_lis_igui_btn.Add(button125);
    g_lis_igui_btn.Add(button126);
    g_lis_igui_btn.Add(button127);
    g_lis_igui_btn.Add(button128);
    g_lis_igui_btn.Add(button129);
    g_lis_igui_btn.Add(button130);
    g_lis_igui_btn.Add(button131);
    g_lis_igui_btn.Add(button132);
    g_lis_igui_btn.Add(button133);
    g_lis_igui_btn.Add(button134);
    g_lis_igui_btn.Add(button135);
    g_lis_igui_btn.Add(button136);
    g_lis_igui_btn.Add(button137);
    g_lis_igui_btn.Add(button138);

    g_lis_igui_btn.Add(button139);
    g_lis_igui_btn.Add(button140);
    g_lis_igui_btn.Add(button141);
    g_lis_igui_btn.Add(button142);
    g_lis_igui_btn.Add(button143);
    g_lis_igui_btn.Add(button144);
    g_lis_igui_btn.Add(button145);
    g_lis_igui_btn.Add(button146);
    g_lis_igui_btn.Add(button147);
    g_lis_igui_btn.Add(button148);
    g_lis_igui_btn.Add(button149);
    g_lis_igui_btn.Add(button150);
    g_lis_igui_btn.Add(button151);
    g_lis_igui_btn.Add(button152);
    g_lis_igui_btn.Add(button153);
    g_lis_igui_btn.Add(button154);
		
		g_lis_igui_btn.Add(button164);
		g_lis_igui_btn.Add(button165);
		g_lis_igui_btn.Add(button166);
		g_lis_igui_btn.Add(button167);
		g_lis_igui_btn.Add(button168);
		g_lis_igui_btn.Add(button169);
		
		g_lis_igui_btn.Add(button177);
		g_lis_igui_btn.Add(button178);
		g_lis_igui_btn.Add(button179);
		g_lis_igui_btn.Add(button180);
		g_lis_igui_btn.Add(button181);
		g_lis_igui_btn.Add(button182);
		g_lis_igui_btn.Add(button183);
		g_lis_igui_btn.Add(button184);
		
		g_lis_igui_btn.Add(button186);
		g_lis_igui_btn.Add(button187);
		g_lis_igui_btn.Add(button188);
		
    // Containers are registered last, still in ascending number order.
    g_lis_igui_container.Add(container1);
    g_lis_igui_container.Add(container2);
    g_lis_igui_container.Add(container3);
    g_lis_igui_container.Add(container4);
    g_lis_igui_container.Add(container5);
    g_lis_igui_container.Add(container6);
    g_lis_igui_container.Add(container7);
    g_lis_igui_container.Add(container8);
    g_lis_igui_container.Add(container9);
    g_lis_igui_container.Add(container10);
    g_lis_igui_container.Add(container11);
    g_lis_igui_container.Add(container12);
    g_lis_igui_container.Add(container13);
    g_lis_igui_container.Add(container14);
    g_lis_igui_container.Add(container15);
    g_lis_igui_container.Add(container16);
    g_lis_igui_container.Add(container17);
    g_lis_igui_container.Add(container18);
    g_lis_igui_container.Add(container19);
    g_lis_igui_container.Add(container20);

    g_lis_igui_container.Add(container21);
    g_lis_igui_container.Add(container22);
    g_lis_igui_container.Add(container23);
    g_lis_igui_container.Add(container24);
    g_lis_igui_container.Add(container25);
    g_lis_igui_container.Add(container26);
    g_lis_igui_container.Add(container27);
    g_lis_igui_container.Add(container28);
    g_lis_igui_container.Add(container29);
    g_lis_igui_container.Add(container30);
    g_lis_igui_container.Add(container31);
    g_lis_igui_container.Add(container32);
    g_lis_igui_container.Add(container33);
    g_lis_igui_container.Add(container35);
    g_lis_igui_container.Add(container36);
    g_lis_igui_container.Add(container37);
    g_lis_igui_container.Add(container38);

  }

  /// <summary>
  /// Runs one startup step per call, chosen by g_n_OneByFrame_Start, then increments that counter.
  /// Spreading the work this way keeps any single frame from doing all the initialisation. Steps
  /// depend on each other: step 1 allocates the banks and binds widgets before step 4 fills the
  /// lists and step 5 updates language text.
  /// </summary>
  private void OneByFrame_Start()
  {
    // Guard for the finished state. The default case sets the counter to 1000 and the final
    // increment makes it 1001, so every later call returns here.
    if (g_n_OneByFrame_Start > 800) return;

    // Progress is twice the step number; step 5 shows 10, and the last step, 21, shows 42 before
    // the counter jumps past the guard.
    progressBar2.value = g_n_OneByFrame_Start*2;
    switch(g_n_OneByFrame_Start)
    {
      case 0:

        // The banner is shown here only when ads are not disabled. Steps 1 and 4 call
        // Act_Show_Banner without checking this flag.
        if (g_b_Disable_Admob == false)
        {
          cdo_adv_work.Act_Show_Banner(); }

        // When the front sharing flag is set in XML_DB, button57 is disabled. Step 9 may still
        // change its icon.
        if (XML_DB.g_b_FrontFB_Sharing == true)
        {
          button57.setEnabled(false);
        }

        break;

      case 1:
        // Copies five entries from the XML_DB base string list into the obscured URL fields.
        // Indices 188 to 193 must exist in that list, or this step fails on an out-of-range index.
        g_PostIndivUrl = XML_DB.g_lis_BaseValue_S[188].sValue;
        g_POst_GameInitUrl = XML_DB.g_lis_BaseValue_S[189].sValue;
        g_POst_Check_Region = XML_DB.g_lis_BaseValue_S[193].sValue;
        g_PostText = XML_DB.g_lis_BaseValue_S[190].sValue;
        g_GetIndvDailyTotalUrl = XML_DB.g_lis_BaseValue_S[191].sValue;

        cdo_adv_work.Act_Show_Banner();

        // Fresh arrays are created here on each run of step 1, so anything stored in the previous
        // banks is dropped.
        g_bank_igui_label = new iGUILabel[140];
        g_bank_igui_btn = new iGUIButton[95];

        // Rank and chat are sized before the rank binding and the other widgets' item setup run.
        g_wd_Rank.InitSize();
        g_wd_Chat.InitSize();
        g_wd_Rank.IGUI_ITEM_Binding();
        g_wd_Frd.Friends_UIITEM_Init();
        g_wd_Chat.Chat_UIITEM_Init();
        g_wd_Ach.Achieve_UIITEM_Init();
        break;

      case 2:
        //update version
        NetCoreWork.g_n_GameVersion = g_n_NetVersion;
        g_wd_Cardetail.sel_car();
        break;


      case 3:
        AfterLoad();
        g_wd_Cardetail.Car_Skin_Init();
        break;

      case 4:
        Add_Label_To_Bank();

        cdo_adv_work.Act_Show_Banner();

        break;

      case 5:
        // Copies the language from XML_DB only when it differs. Language_Update then runs every
        // time, and the rank drop-down and add-coins labels refresh after it, so they pick up the
        // new text.
        if (g_str_Lang != XML_DB.g_str_Lang)
        {
          g_str_Lang = XML_DB.g_str_Lang;
        }
        Language_Update();

        g_wd_Rank.Change_Drop_Down_List_Text();
        AddCoins_Label_Update();
        break;

      case 6:
        //show country flag state
        image16.image = Resources.Load("flags/" + XML_DB.g_str_region) as Texture;
        image16.setEnabled(true);
        // Platform ID 2 hides button112.
        if (XML_DB.g_nSel_PlatformID == 2)
        {
          button112.setEnabled(false);
        }
        break;

      case 7:
        // Only after login and data loading have finished (value 1) are the profile image and flag
        // shown and a car look refresh requested. Otherwise this step does nothing.
        if (XML_DB.g_nLogin_and_getdata_done == 1)
        {
          image51.setEnabled(true);
          image16.setEnabled(true);
          image51.image = ImagePickerCore.texture;

          XML_DB.g_b_req_Refresh_Car_look = true;
        }
        break;

        

      case 8:
        //INterstitial Ads
        button83.passive = true;
        // Ticks divided by TicksPerSecond gives the current time in whole seconds. The last
        // interstitial time is subtracted from it, and the result is compared with the wait
        // period. Example: now 5000, stored 4900, wait 60 gives 100 > 60, so stage 1 and button83
        // becomes active; a wait of 120 would give stage 2 and keep it passive.
        if ((System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond - XML_DB.g_l_interstitalAdv) > XML_DB.g_n_GetGoldTime)
        {
          g_n_InterAdv_Stage = 1;
          button83.passive = false;
        }
        else
        {
          g_n_InterAdv_Stage = 2;
          button83.passive = true;
        }
        break;

      case 9:
        // An ID longer than five characters counts as logged in. The twitter check runs second, so
        // when both IDs qualify the twitter icon wins.
        if (cdo_fb_work.g_str_User_ID.Length > 5)
        {
          button57.label.image = Resources.Load("facebook") as Texture;
        }
        if (cdo_tt_work.g_str_User_ID.Length > 5)
        {
          button57.label.image = Resources.Load("twitter") as Texture;
        }
        break;

      case 10:
        break;


      case 11:
        // Both sliders count from 1, so a zero-based selection index is shown plus one; track
        // index 0 shows as 1. setValueSilent sets the value without firing the slider's change
        // handling.
        intHorizontalSlider1.max = XML_DB.lis_SceneData.Count;
        intHorizontalSlider1.allowedMax = XML_DB.lis_SceneData.Count;
        intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel + 1);
        intHorizontalSlider2.max = XML_DB.lis_CarData.Count;
        intHorizontalSlider2.allowedMax = XML_DB.lis_CarData.Count;
        intHorizontalSlider2.setValueSilent(XML_DB.g_nCarSel + 1);
        break;

      case 12:
        
        break;

      case 13:
        
        
        break;

      case 14:
        break;

      case 15:

        setup_message_sound_update();
        break;


      case 16:


        break;
      case 17:

        break;

      case 18:
        // Steps 18 to 20 do the network-facing work last: the daily region check, then a
        // connection check plus the Check_Live coroutine, then the device warning.
        Daily_Check_IP_Region();
        break;

      case 19:
        Check_Connection();
        StartCoroutine(Check_Live());
        break;

      case 20:
        Update_Device_Warn();
        break;

      default:
        //initialize billing set
        g_b_BillReady = cdo_iap_work.g_b_Bill_Support;
        g_n_OneByFrame_Start = 1000;
        break;
    }
    // Every step, including the empty ones, advances exactly one position per call.
    g_n_OneByFrame_Start++;
  }
}
