/*
 * Holds the state of one partial MonoBehaviour: hundreds of references to iGUI widgets, followed
 * by counters, flags, strings, textures, lists and helper-object references. No method appears
 * here, so every read and write of these fields happens in other parts of the same partial class
 * or, for public members, in outside code. The widget references are public and marked
 * HideInInspector, so Unity still serializes them with the scene and restores them on load while
 * keeping them out of the Inspector. Private fields are not serialized and start at C# defaults
 * each time the component is created. Static members keep one value shared by every instance of
 * the class.
 */
using UnityEngine;
using iGUI;
using System.Collections.Generic;

public partial class iGUICode_World : MonoBehaviour
{
  /// <summary>
  /// Unity serializes public fields by field name, and HideInInspector only hides them from the
  /// Inspector. Renaming or removing any widget field in this part therefore drops the link stored
  /// in the scene, and the field comes back null on the next load with no error shown. Progress
  /// bars 9 down to 4 are declared here and 3 down to 1 further below; together they cover 1 to 9,
  /// and declaration order has no effect on how serialized values are matched.
  /// </summary>
  [HideInInspector] public iGUI.iGUIProgressBar progressBar9;
  [HideInInspector] public iGUI.iGUIProgressBar progressBar8;
  [HideInInspector] public iGUI.iGUIProgressBar progressBar7;
  [HideInInspector] public iGUI.iGUIProgressBar progressBar6;
  [HideInInspector] public iGUI.iGUIProgressBar progressBar5;
  [HideInInspector] public iGUI.iGUIProgressBar progressBar4;
  /// <summary>
  /// The only text area in this part. Like every widget reference here, it is null unless a scene
  /// value or code assigns it, and using a member through a null reference throws
  /// NullReferenceException.
  /// </summary>
  [HideInInspector] public iGUI.iGUITextarea textarea1;
  /// <summary>
  /// Each widget run in this part counts down, so the highest number is declared first. The three
  /// password fields cover 1 to 3 with no gap.
  /// </summary>
  [HideInInspector] public iGUI.iGUIPasswordField passwordField3;
  [HideInInspector] public iGUI.iGUIPasswordField passwordField2;
  [HideInInspector] public iGUI.iGUIPasswordField passwordField1;
  /// <summary>
  /// Two slider references numbered 2 and 1, serialized by name like the rest, so a rename breaks
  /// the scene link the same way.
  /// </summary>
  [HideInInspector] public iGUI.iGUIIntHorizontalSlider intHorizontalSlider2;
  [HideInInspector] public iGUI.iGUIIntHorizontalSlider intHorizontalSlider1;
  /// <summary>
  /// The image run starts here and is unbroken from image380 to image231: 380 − 231 + 1 = 150
  /// fields. Counting every image field in this part gives 150 + 52 + 100 = 302 out of the 380
  /// possible numbers. Code that builds a field name from a counter, or indexes the images as if 1
  /// to 380 were all present, cannot rely on every number existing.
  /// </summary>
  [HideInInspector] public iGUI.iGUIImage image380;
  [HideInInspector] public iGUI.iGUIImage image379;
  [HideInInspector] public iGUI.iGUIImage image378;
  [HideInInspector] public iGUI.iGUIImage image377;
  [HideInInspector] public iGUI.iGUIImage image376;
  [HideInInspector] public iGUI.iGUIImage image375;
  [HideInInspector] public iGUI.iGUIImage image374;
  [HideInInspector] public iGUI.iGUIImage image373;
  [HideInInspector] public iGUI.iGUIImage image372;
  [HideInInspector] public iGUI.iGUIImage image371;
  [HideInInspector] public iGUI.iGUIImage image370;
  [HideInInspector] public iGUI.iGUIImage image369;
  [HideInInspector] public iGUI.iGUIImage image368;
  [HideInInspector] public iGUI.iGUIImage image367;
  [HideInInspector] public iGUI.iGUIImage image366;
  [HideInInspector] public iGUI.iGUIImage image365;
  [HideInInspector] public iGUI.iGUIImage image364;
  [HideInInspector] public iGUI.iGUIImage image363;
  [HideInInspector] public iGUI.iGUIImage image362;
  [HideInInspector] public iGUI.iGUIImage image361;
  [HideInInspector] public iGUI.iGUIImage image360;
  [HideInInspector] public iGUI.iGUIImage image359;
  [HideInInspector] public iGUI.iGUIImage image358;
  [HideInInspector] public iGUI.iGUIImage image357;
  [HideInInspector] public iGUI.iGUIImage image356;
  [HideInInspector] public iGUI.iGUIImage image355;
  [HideInInspector] public iGUI.iGUIImage image354;
  [HideInInspector] public iGUI.iGUIImage image353;
  [HideInInspector] public iGUI.iGUIImage image352;
  [HideInInspector] public iGUI.iGUIImage image351;
  [HideInInspector] public iGUI.iGUIImage image350;
  [HideInInspector] public iGUI.iGUIImage image349;
  [HideInInspector] public iGUI.iGUIImage image348;
  [HideInInspector] public iGUI.iGUIImage image347;
  [HideInInspector] public iGUI.iGUIImage image346;
  [HideInInspector] public iGUI.iGUIImage image345;
  [HideInInspector] public iGUI.iGUIImage image344;
  [HideInInspector] public iGUI.iGUIImage image343;
  [HideInInspector] public iGUI.iGUIImage image342;
  [HideInInspector] public iGUI.iGUIImage image341;
  [HideInInspector] public iGUI.iGUIImage image340;
  [HideInInspector] public iGUI.iGUIImage image339;
  [HideInInspector] public iGUI.iGUIImage image338;
  [HideInInspector] public iGUI.iGUIImage image337;
  [HideInInspector] public iGUI.iGUIImage image336;
  [HideInInspector] public iGUI.iGUIImage image335;
  [HideInInspector] public iGUI.iGUIImage image334;
  [HideInInspector] public iGUI.iGUIImage image333;
  [HideInInspector] public iGUI.iGUIImage image332;
  [HideInInspector] public iGUI.iGUIImage image331;
  [HideInInspector] public iGUI.iGUIImage image330;
  [HideInInspector] public iGUI.iGUIImage image329;
  [HideInInspector] public iGUI.iGUIImage image328;
  [HideInInspector] public iGUI.iGUIImage image327;
  [HideInInspector] public iGUI.iGUIImage image326;
  [HideInInspector] public iGUI.iGUIImage image325;
  [HideInInspector] public iGUI.iGUIImage image324;
  [HideInInspector] public iGUI.iGUIImage image323;
  [HideInInspector] public iGUI.iGUIImage image322;
  [HideInInspector] public iGUI.iGUIImage image321;
  [HideInInspector] public iGUI.iGUIImage image320;
  [HideInInspector] public iGUI.iGUIImage image319;
  [HideInInspector] public iGUI.iGUIImage image318;
  [HideInInspector] public iGUI.iGUIImage image317;
  [HideInInspector] public iGUI.iGUIImage image316;
  [HideInInspector] public iGUI.iGUIImage image315;
  [HideInInspector] public iGUI.iGUIImage image314;
  [HideInInspector] public iGUI.iGUIImage image313;
  [HideInInspector] public iGUI.iGUIImage image312;
  [HideInInspector] public iGUI.iGUIImage image311;
  [HideInInspector] public iGUI.iGUIImage image310;
  [HideInInspector] public iGUI.iGUIImage image309;
  [HideInInspector] public iGUI.iGUIImage image308;
  [HideInInspector] public iGUI.iGUIImage image307;
  [HideInInspector] public iGUI.iGUIImage image306;
  [HideInInspector] public iGUI.iGUIImage image305;
  [HideInInspector] public iGUI.iGUIImage image304;
  [HideInInspector] public iGUI.iGUIImage image303;
  [HideInInspector] public iGUI.iGUIImage image302;
  [HideInInspector] public iGUI.iGUIImage image301;
  /// <summary>
  /// image300 lies in the middle of the unbroken stretch, so every number from image380 down to
  /// image231 has a field.
  /// </summary>
  [HideInInspector] public iGUI.iGUIImage image300;
  [HideInInspector] public iGUI.iGUIImage image299;
  [HideInInspector] public iGUI.iGUIImage image298;
  [HideInInspector] public iGUI.iGUIImage image297;
  [HideInInspector] public iGUI.iGUIImage image296;
  [HideInInspector] public iGUI.iGUIImage image295;
  [HideInInspector] public iGUI.iGUIImage image294;
  [HideInInspector] public iGUI.iGUIImage image293;
  [HideInInspector] public iGUI.iGUIImage image292;
  [HideInInspector] public iGUI.iGUIImage image291;
  [HideInInspector] public iGUI.iGUIImage image290;
  [HideInInspector] public iGUI.iGUIImage image289;
  [HideInInspector] public iGUI.iGUIImage image288;
  [HideInInspector] public iGUI.iGUIImage image287;
  [HideInInspector] public iGUI.iGUIImage image286;
  [HideInInspector] public iGUI.iGUIImage image285;
  [HideInInspector] public iGUI.iGUIImage image284;
  [HideInInspector] public iGUI.iGUIImage image283;
  [HideInInspector] public iGUI.iGUIImage image282;
  [HideInInspector] public iGUI.iGUIImage image281;
  [HideInInspector] public iGUI.iGUIImage image280;
  [HideInInspector] public iGUI.iGUIImage image279;
  [HideInInspector] public iGUI.iGUIImage image278;
  [HideInInspector] public iGUI.iGUIImage image277;
  [HideInInspector] public iGUI.iGUIImage image276;
  [HideInInspector] public iGUI.iGUIImage image275;
  [HideInInspector] public iGUI.iGUIImage image274;
  [HideInInspector] public iGUI.iGUIImage image273;
  [HideInInspector] public iGUI.iGUIImage image272;
  [HideInInspector] public iGUI.iGUIImage image271;
  [HideInInspector] public iGUI.iGUIImage image270;
  [HideInInspector] public iGUI.iGUIImage image269;
  [HideInInspector] public iGUI.iGUIImage image268;
  [HideInInspector] public iGUI.iGUIImage image267;
  [HideInInspector] public iGUI.iGUIImage image266;
  [HideInInspector] public iGUI.iGUIImage image265;
  [HideInInspector] public iGUI.iGUIImage image264;
  [HideInInspector] public iGUI.iGUIImage image263;
  [HideInInspector] public iGUI.iGUIImage image262;
  [HideInInspector] public iGUI.iGUIImage image261;
  [HideInInspector] public iGUI.iGUIImage image260;
  [HideInInspector] public iGUI.iGUIImage image259;
  [HideInInspector] public iGUI.iGUIImage image258;
  [HideInInspector] public iGUI.iGUIImage image257;
  [HideInInspector] public iGUI.iGUIImage image256;
  [HideInInspector] public iGUI.iGUIImage image255;
  [HideInInspector] public iGUI.iGUIImage image254;
  [HideInInspector] public iGUI.iGUIImage image253;
  [HideInInspector] public iGUI.iGUIImage image252;
  [HideInInspector] public iGUI.iGUIImage image251;
  [HideInInspector] public iGUI.iGUIImage image250;
  [HideInInspector] public iGUI.iGUIImage image249;
  [HideInInspector] public iGUI.iGUIImage image248;
  [HideInInspector] public iGUI.iGUIImage image247;
  [HideInInspector] public iGUI.iGUIImage image246;
  [HideInInspector] public iGUI.iGUIImage image245;
  [HideInInspector] public iGUI.iGUIImage image244;
  [HideInInspector] public iGUI.iGUIImage image243;
  [HideInInspector] public iGUI.iGUIImage image242;
  [HideInInspector] public iGUI.iGUIImage image241;
  [HideInInspector] public iGUI.iGUIImage image240;
  [HideInInspector] public iGUI.iGUIImage image239;
  [HideInInspector] public iGUI.iGUIImage image238;
  [HideInInspector] public iGUI.iGUIImage image237;
  [HideInInspector] public iGUI.iGUIImage image236;
  [HideInInspector] public iGUI.iGUIImage image235;
  [HideInInspector] public iGUI.iGUIImage image234;
  [HideInInspector] public iGUI.iGUIImage image233;
  [HideInInspector] public iGUI.iGUIImage image232;
  [HideInInspector] public iGUI.iGUIImage image231;
  /// <summary>
  /// The numbering starts to skip here. image226 to image230 have no field in this part, and the
  /// next 52 fields run from image225 to image104 with scattered numbers, for example 225, 217,
  /// 216, 207, then 179 down to 164 without gaps.
  /// </summary>
  [HideInInspector] public iGUI.iGUIImage image225;
  [HideInInspector] public iGUI.iGUIImage image217;
  [HideInInspector] public iGUI.iGUIImage image216;
  [HideInInspector] public iGUI.iGUIImage image207;
  [HideInInspector] public iGUI.iGUIImage image204;
  [HideInInspector] public iGUI.iGUIImage image203;
  [HideInInspector] public iGUI.iGUIImage image201;
  [HideInInspector] public iGUI.iGUIImage image195;
  [HideInInspector] public iGUI.iGUIImage image194;
  [HideInInspector] public iGUI.iGUIImage image193;
  [HideInInspector] public iGUI.iGUIImage image191;
  [HideInInspector] public iGUI.iGUIImage image190;
  [HideInInspector] public iGUI.iGUIImage image189;
  [HideInInspector] public iGUI.iGUIImage image188;
  [HideInInspector] public iGUI.iGUIImage image182;
  [HideInInspector] public iGUI.iGUIImage image181;
  [HideInInspector] public iGUI.iGUIImage image179;
  [HideInInspector] public iGUI.iGUIImage image178;
  [HideInInspector] public iGUI.iGUIImage image177;
  [HideInInspector] public iGUI.iGUIImage image176;
  [HideInInspector] public iGUI.iGUIImage image175;
  [HideInInspector] public iGUI.iGUIImage image174;
  [HideInInspector] public iGUI.iGUIImage image173;
  [HideInInspector] public iGUI.iGUIImage image172;
  [HideInInspector] public iGUI.iGUIImage image171;
  [HideInInspector] public iGUI.iGUIImage image170;
  [HideInInspector] public iGUI.iGUIImage image169;
  [HideInInspector] public iGUI.iGUIImage image168;
  [HideInInspector] public iGUI.iGUIImage image167;
  [HideInInspector] public iGUI.iGUIImage image166;
  [HideInInspector] public iGUI.iGUIImage image165;
  [HideInInspector] public iGUI.iGUIImage image164;
  /// <summary>
  /// After image164 the numbers thin out again: 162, 156, 146, 143 and 142, then 126 down to 123.
  /// </summary>
  [HideInInspector] public iGUI.iGUIImage image162;
  [HideInInspector] public iGUI.iGUIImage image156;
  [HideInInspector] public iGUI.iGUIImage image146;
  [HideInInspector] public iGUI.iGUIImage image143;
  [HideInInspector] public iGUI.iGUIImage image142;
  [HideInInspector] public iGUI.iGUIImage image126;
  [HideInInspector] public iGUI.iGUIImage image125;
  [HideInInspector] public iGUI.iGUIImage image124;
  [HideInInspector] public iGUI.iGUIImage image123;
  /// <summary>
  /// image119 stands alone; image118 has no field in this part, and the run resumes at image117
  /// down to image112.
  /// </summary>
  [HideInInspector] public iGUI.iGUIImage image119;
  [HideInInspector] public iGUI.iGUIImage image117;
  [HideInInspector] public iGUI.iGUIImage image116;
  [HideInInspector] public iGUI.iGUIImage image115;
  [HideInInspector] public iGUI.iGUIImage image114;
  [HideInInspector] public iGUI.iGUIImage image113;
  [HideInInspector] public iGUI.iGUIImage image112;
  /// <summary>
  /// image109, image108 and image107 follow, then image104. image105, image106 and image101 to
  /// image103 have no field in this part.
  /// </summary>
  [HideInInspector] public iGUI.iGUIImage image109;
  [HideInInspector] public iGUI.iGUIImage image108;
  [HideInInspector] public iGUI.iGUIImage image107;
  [HideInInspector] public iGUI.iGUIImage image104;
  /// <summary>
  /// From image100 down to image1 the run is unbroken again: 100 − 1 + 1 = 100 fields.
  /// </summary>
  [HideInInspector] public iGUI.iGUIImage image100;
  [HideInInspector] public iGUI.iGUIImage image99;
  [HideInInspector] public iGUI.iGUIImage image98;
  [HideInInspector] public iGUI.iGUIImage image97;
  [HideInInspector] public iGUI.iGUIImage image96;
  [HideInInspector] public iGUI.iGUIImage image95;
  [HideInInspector] public iGUI.iGUIImage image94;
  [HideInInspector] public iGUI.iGUIImage image93;
  [HideInInspector] public iGUI.iGUIImage image92;
  [HideInInspector] public iGUI.iGUIImage image91;
  [HideInInspector] public iGUI.iGUIImage image90;
  [HideInInspector] public iGUI.iGUIImage image89;
  [HideInInspector] public iGUI.iGUIImage image88;
  [HideInInspector] public iGUI.iGUIImage image87;
  [HideInInspector] public iGUI.iGUIImage image86;
  [HideInInspector] public iGUI.iGUIImage image85;
  [HideInInspector] public iGUI.iGUIImage image84;
  [HideInInspector] public iGUI.iGUIImage image83;
  [HideInInspector] public iGUI.iGUIImage image82;
  [HideInInspector] public iGUI.iGUIImage image81;
  [HideInInspector] public iGUI.iGUIImage image80;
  [HideInInspector] public iGUI.iGUIImage image79;
  [HideInInspector] public iGUI.iGUIImage image78;
  [HideInInspector] public iGUI.iGUIImage image77;
  [HideInInspector] public iGUI.iGUIImage image76;
  [HideInInspector] public iGUI.iGUIImage image75;
  [HideInInspector] public iGUI.iGUIImage image74;
  [HideInInspector] public iGUI.iGUIImage image73;
  [HideInInspector] public iGUI.iGUIImage image72;
  [HideInInspector] public iGUI.iGUIImage image71;
  [HideInInspector] public iGUI.iGUIImage image70;
  [HideInInspector] public iGUI.iGUIImage image69;
  [HideInInspector] public iGUI.iGUIImage image68;
  [HideInInspector] public iGUI.iGUIImage image67;
  [HideInInspector] public iGUI.iGUIImage image66;
  [HideInInspector] public iGUI.iGUIImage image65;
  [HideInInspector] public iGUI.iGUIImage image64;
  [HideInInspector] public iGUI.iGUIImage image63;
  [HideInInspector] public iGUI.iGUIImage image62;
  [HideInInspector] public iGUI.iGUIImage image61;
  [HideInInspector] public iGUI.iGUIImage image60;
  [HideInInspector] public iGUI.iGUIImage image59;
  [HideInInspector] public iGUI.iGUIImage image58;
  [HideInInspector] public iGUI.iGUIImage image57;
  [HideInInspector] public iGUI.iGUIImage image56;
  [HideInInspector] public iGUI.iGUIImage image55;
  [HideInInspector] public iGUI.iGUIImage image54;
  [HideInInspector] public iGUI.iGUIImage image53;
  [HideInInspector] public iGUI.iGUIImage image52;
  [HideInInspector] public iGUI.iGUIImage image51;
  [HideInInspector] public iGUI.iGUIImage image50;
  [HideInInspector] public iGUI.iGUIImage image49;
  [HideInInspector] public iGUI.iGUIImage image48;
  [HideInInspector] public iGUI.iGUIImage image47;
  [HideInInspector] public iGUI.iGUIImage image46;
  [HideInInspector] public iGUI.iGUIImage image45;
  [HideInInspector] public iGUI.iGUIImage image44;
  [HideInInspector] public iGUI.iGUIImage image43;
  [HideInInspector] public iGUI.iGUIImage image42;
  [HideInInspector] public iGUI.iGUIImage image41;
  [HideInInspector] public iGUI.iGUIImage image40;
  [HideInInspector] public iGUI.iGUIImage image39;
  [HideInInspector] public iGUI.iGUIImage image38;
  [HideInInspector] public iGUI.iGUIImage image37;
  [HideInInspector] public iGUI.iGUIImage image36;
  [HideInInspector] public iGUI.iGUIImage image35;
  [HideInInspector] public iGUI.iGUIImage image34;
  [HideInInspector] public iGUI.iGUIImage image33;
  [HideInInspector] public iGUI.iGUIImage image32;
  [HideInInspector] public iGUI.iGUIImage image31;
  [HideInInspector] public iGUI.iGUIImage image30;
  [HideInInspector] public iGUI.iGUIImage image29;
  [HideInInspector] public iGUI.iGUIImage image28;
  [HideInInspector] public iGUI.iGUIImage image27;
  [HideInInspector] public iGUI.iGUIImage image26;
  [HideInInspector] public iGUI.iGUIImage image25;
  [HideInInspector] public iGUI.iGUIImage image24;
  [HideInInspector] public iGUI.iGUIImage image23;
  [HideInInspector] public iGUI.iGUIImage image22;
  [HideInInspector] public iGUI.iGUIImage image21;
  [HideInInspector] public iGUI.iGUIImage image20;
  [HideInInspector] public iGUI.iGUIImage image19;
  [HideInInspector] public iGUI.iGUIImage image18;
  [HideInInspector] public iGUI.iGUIImage image17;
  [HideInInspector] public iGUI.iGUIImage image16;
  [HideInInspector] public iGUI.iGUIImage image15;
  [HideInInspector] public iGUI.iGUIImage image14;
  [HideInInspector] public iGUI.iGUIImage image13;
  [HideInInspector] public iGUI.iGUIImage image12;
  [HideInInspector] public iGUI.iGUIImage image11;
  [HideInInspector] public iGUI.iGUIImage image10;
  [HideInInspector] public iGUI.iGUIImage image9;
  [HideInInspector] public iGUI.iGUIImage image8;
  [HideInInspector] public iGUI.iGUIImage image7;
  [HideInInspector] public iGUI.iGUIImage image6;
  [HideInInspector] public iGUI.iGUIImage image5;
  [HideInInspector] public iGUI.iGUIImage image4;
  [HideInInspector] public iGUI.iGUIImage image3;
  [HideInInspector] public iGUI.iGUIImage image2;
  [HideInInspector] public iGUI.iGUIImage image1;
  /// <summary>
  /// The label run covers label375 down to label1. label36 is the only number in that range without
  /// a field in this part, giving 339 fields from 375 to 37 plus 35 from 35 to 1, or 374 in all.
  /// </summary>
  [HideInInspector] public iGUI.iGUILabel label375;//Weapon Type
  [HideInInspector] public iGUI.iGUILabel label374;
  [HideInInspector] public iGUI.iGUILabel label373;
  [HideInInspector] public iGUI.iGUILabel label372;
  [HideInInspector] public iGUI.iGUILabel label371;
  [HideInInspector] public iGUI.iGUILabel label370;
  [HideInInspector] public iGUI.iGUILabel label369;
  [HideInInspector] public iGUI.iGUILabel label368;
  [HideInInspector] public iGUI.iGUILabel label367;
  [HideInInspector] public iGUI.iGUILabel label366;
  [HideInInspector] public iGUI.iGUILabel label365;
  [HideInInspector] public iGUI.iGUILabel label364;
  [HideInInspector] public iGUI.iGUILabel label363;
  [HideInInspector] public iGUI.iGUILabel label362;
  [HideInInspector] public iGUI.iGUILabel label361;
  [HideInInspector] public iGUI.iGUILabel label360;
  [HideInInspector] public iGUI.iGUILabel label359;
  [HideInInspector] public iGUI.iGUILabel label358;
  [HideInInspector] public iGUI.iGUILabel label357;
  [HideInInspector] public iGUI.iGUILabel label356;
  [HideInInspector] public iGUI.iGUILabel label355;
  [HideInInspector] public iGUI.iGUILabel label354;
  [HideInInspector] public iGUI.iGUILabel label353;
  [HideInInspector] public iGUI.iGUILabel label352;
  [HideInInspector] public iGUI.iGUILabel label351;
  [HideInInspector] public iGUI.iGUILabel label350;
  [HideInInspector] public iGUI.iGUILabel label349;
  [HideInInspector] public iGUI.iGUILabel label348;
  [HideInInspector] public iGUI.iGUILabel label347;
  [HideInInspector] public iGUI.iGUILabel label346;
  [HideInInspector] public iGUI.iGUILabel label345;
  [HideInInspector] public iGUI.iGUILabel label344;
  [HideInInspector] public iGUI.iGUILabel label343;
  [HideInInspector] public iGUI.iGUILabel label342;
  [HideInInspector] public iGUI.iGUILabel label341;
  [HideInInspector] public iGUI.iGUILabel label340;
  [HideInInspector] public iGUI.iGUILabel label339;
  [HideInInspector] public iGUI.iGUILabel label338;
  [HideInInspector] public iGUI.iGUILabel label337;
  [HideInInspector] public iGUI.iGUILabel label336;
  [HideInInspector] public iGUI.iGUILabel label335;
  [HideInInspector] public iGUI.iGUILabel label334;
  [HideInInspector] public iGUI.iGUILabel label333;
  [HideInInspector] public iGUI.iGUILabel label332;
  [HideInInspector] public iGUI.iGUILabel label331;
  [HideInInspector] public iGUI.iGUILabel label330;
  [HideInInspector] public iGUI.iGUILabel label329;
  [HideInInspector] public iGUI.iGUILabel label328;
  [HideInInspector] public iGUI.iGUILabel label327;
  [HideInInspector] public iGUI.iGUILabel label326;
  [HideInInspector] public iGUI.iGUILabel label325;
  [HideInInspector] public iGUI.iGUILabel label324;
  [HideInInspector] public iGUI.iGUILabel label323;
  [HideInInspector] public iGUI.iGUILabel label322;
  [HideInInspector] public iGUI.iGUILabel label321;
  [HideInInspector] public iGUI.iGUILabel label320;
  [HideInInspector] public iGUI.iGUILabel label319;
  [HideInInspector] public iGUI.iGUILabel label318;
  [HideInInspector] public iGUI.iGUILabel label317;
  [HideInInspector] public iGUI.iGUILabel label316;
  [HideInInspector] public iGUI.iGUILabel label315;
  [HideInInspector] public iGUI.iGUILabel label314;
  [HideInInspector] public iGUI.iGUILabel label313;
  [HideInInspector] public iGUI.iGUILabel label312;
  [HideInInspector] public iGUI.iGUILabel label311;
  [HideInInspector] public iGUI.iGUILabel label310;
  [HideInInspector] public iGUI.iGUILabel label309;
  [HideInInspector] public iGUI.iGUILabel label308;
  [HideInInspector] public iGUI.iGUILabel label307;
  [HideInInspector] public iGUI.iGUILabel label306;
  [HideInInspector] public iGUI.iGUILabel label305;
  [HideInInspector] public iGUI.iGUILabel label304;
  [HideInInspector] public iGUI.iGUILabel label303;
  [HideInInspector] public iGUI.iGUILabel label302;
  [HideInInspector] public iGUI.iGUILabel label301;
  [HideInInspector] public iGUI.iGUILabel label300;
  [HideInInspector] public iGUI.iGUILabel label299;
  [HideInInspector] public iGUI.iGUILabel label298;
  /// <summary>
  /// label297 sits in the unbroken stretch from label375 to label37, so an index anywhere in that
  /// range has a matching field.
  /// </summary>
  [HideInInspector] public iGUI.iGUILabel label297;
  [HideInInspector] public iGUI.iGUILabel label296;
  [HideInInspector] public iGUI.iGUILabel label295;
  [HideInInspector] public iGUI.iGUILabel label294;
  [HideInInspector] public iGUI.iGUILabel label293;
  [HideInInspector] public iGUI.iGUILabel label292;
  [HideInInspector] public iGUI.iGUILabel label291;
  [HideInInspector] public iGUI.iGUILabel label290;
  [HideInInspector] public iGUI.iGUILabel label289;
  [HideInInspector] public iGUI.iGUILabel label288;
  [HideInInspector] public iGUI.iGUILabel label287;
  [HideInInspector] public iGUI.iGUILabel label286;
  [HideInInspector] public iGUI.iGUILabel label285;
  [HideInInspector] public iGUI.iGUILabel label284;
  [HideInInspector] public iGUI.iGUILabel label283;
  [HideInInspector] public iGUI.iGUILabel label282;
  [HideInInspector] public iGUI.iGUILabel label281;
  [HideInInspector] public iGUI.iGUILabel label280;
  [HideInInspector] public iGUI.iGUILabel label279;
  [HideInInspector] public iGUI.iGUILabel label278;
  [HideInInspector] public iGUI.iGUILabel label277;
  [HideInInspector] public iGUI.iGUILabel label276;
  [HideInInspector] public iGUI.iGUILabel label275;
  [HideInInspector] public iGUI.iGUILabel label274;
  [HideInInspector] public iGUI.iGUILabel label273;
  [HideInInspector] public iGUI.iGUILabel label272;
  [HideInInspector] public iGUI.iGUILabel label271;
  [HideInInspector] public iGUI.iGUILabel label270;
  [HideInInspector] public iGUI.iGUILabel label269;
  [HideInInspector] public iGUI.iGUILabel label268;
  [HideInInspector] public iGUI.iGUILabel label267;
  [HideInInspector] public iGUI.iGUILabel label266;
  [HideInInspector] public iGUI.iGUILabel label265;
  [HideInInspector] public iGUI.iGUILabel label264;
  [HideInInspector] public iGUI.iGUILabel label263;
  [HideInInspector] public iGUI.iGUILabel label262;
  [HideInInspector] public iGUI.iGUILabel label261;
  [HideInInspector] public iGUI.iGUILabel label260;
  [HideInInspector] public iGUI.iGUILabel label259;
  [HideInInspector] public iGUI.iGUILabel label258;
  [HideInInspector] public iGUI.iGUILabel label257;
  [HideInInspector] public iGUI.iGUILabel label256;
  [HideInInspector] public iGUI.iGUILabel label255;
  [HideInInspector] public iGUI.iGUILabel label254;
  [HideInInspector] public iGUI.iGUILabel label253;
  [HideInInspector] public iGUI.iGUILabel label252;
  [HideInInspector] public iGUI.iGUILabel label251;
  [HideInInspector] public iGUI.iGUILabel label250;
  [HideInInspector] public iGUI.iGUILabel label249;
  [HideInInspector] public iGUI.iGUILabel label248;
  [HideInInspector] public iGUI.iGUILabel label247;
  [HideInInspector] public iGUI.iGUILabel label246;
  [HideInInspector] public iGUI.iGUILabel label245;
  [HideInInspector] public iGUI.iGUILabel label244;
  [HideInInspector] public iGUI.iGUILabel label243;
  [HideInInspector] public iGUI.iGUILabel label242;
  [HideInInspector] public iGUI.iGUILabel label241;
  [HideInInspector] public iGUI.iGUILabel label240;
  [HideInInspector] public iGUI.iGUILabel label239;
  [HideInInspector] public iGUI.iGUILabel label238;
  [HideInInspector] public iGUI.iGUILabel label237;
  [HideInInspector] public iGUI.iGUILabel label236;
  [HideInInspector] public iGUI.iGUILabel label235;
  [HideInInspector] public iGUI.iGUILabel label234;
  [HideInInspector] public iGUI.iGUILabel label233;
  [HideInInspector] public iGUI.iGUILabel label232;
  [HideInInspector] public iGUI.iGUILabel label231;
  [HideInInspector] public iGUI.iGUILabel label230;
  [HideInInspector] public iGUI.iGUILabel label229;
  [HideInInspector] public iGUI.iGUILabel label228;
  [HideInInspector] public iGUI.iGUILabel label227;
  [HideInInspector] public iGUI.iGUILabel label226;
  [HideInInspector] public iGUI.iGUILabel label225;
  [HideInInspector] public iGUI.iGUILabel label224;
  [HideInInspector] public iGUI.iGUILabel label223;
  [HideInInspector] public iGUI.iGUILabel label222;
  [HideInInspector] public iGUI.iGUILabel label221;
  [HideInInspector] public iGUI.iGUILabel label220;
  [HideInInspector] public iGUI.iGUILabel label219;
  [HideInInspector] public iGUI.iGUILabel label218;
  [HideInInspector] public iGUI.iGUILabel label217;
  [HideInInspector] public iGUI.iGUILabel label216;
  [HideInInspector] public iGUI.iGUILabel label215;
  [HideInInspector] public iGUI.iGUILabel label214;
  [HideInInspector] public iGUI.iGUILabel label213;
  [HideInInspector] public iGUI.iGUILabel label212;
  [HideInInspector] public iGUI.iGUILabel label211;
  [HideInInspector] public iGUI.iGUILabel label210;
  [HideInInspector] public iGUI.iGUILabel label209;
  [HideInInspector] public iGUI.iGUILabel label208;
  [HideInInspector] public iGUI.iGUILabel label207;
  [HideInInspector] public iGUI.iGUILabel label206;
  [HideInInspector] public iGUI.iGUILabel label205;
  [HideInInspector] public iGUI.iGUILabel label204;
  [HideInInspector] public iGUI.iGUILabel label203;
  [HideInInspector] public iGUI.iGUILabel label202;
  [HideInInspector] public iGUI.iGUILabel label201;
  [HideInInspector] public iGUI.iGUILabel label200;
  [HideInInspector] public iGUI.iGUILabel label199;
  [HideInInspector] public iGUI.iGUILabel label198;
  [HideInInspector] public iGUI.iGUILabel label197;
  [HideInInspector] public iGUI.iGUILabel label196;
  [HideInInspector] public iGUI.iGUILabel label195;
  [HideInInspector] public iGUI.iGUILabel label194;
  [HideInInspector] public iGUI.iGUILabel label193;
  /// <summary>
  /// The trailing remarks on a few labels are the only text hints in this part. Nothing here sets a
  /// label's text, so what each label shows is decided by scene data or by code elsewhere.
  /// </summary>
  [HideInInspector] public iGUI.iGUILabel label192;//ADD COIN
  [HideInInspector] public iGUI.iGUILabel label191;
  [HideInInspector] public iGUI.iGUILabel label190;
  [HideInInspector] public iGUI.iGUILabel label189;
  [HideInInspector] public iGUI.iGUILabel label188;
  [HideInInspector] public iGUI.iGUILabel label187;
  [HideInInspector] public iGUI.iGUILabel label186;
  [HideInInspector] public iGUI.iGUILabel label185;
  [HideInInspector] public iGUI.iGUILabel label184;
  [HideInInspector] public iGUI.iGUILabel label183;
  [HideInInspector] public iGUI.iGUILabel label182;
  [HideInInspector] public iGUI.iGUILabel label181;
  [HideInInspector] public iGUI.iGUILabel label180;
  [HideInInspector] public iGUI.iGUILabel label179;
  [HideInInspector] public iGUI.iGUILabel label178;
  [HideInInspector] public iGUI.iGUILabel label177;
  [HideInInspector] public iGUI.iGUILabel label176;
  [HideInInspector] public iGUI.iGUILabel label175;
  [HideInInspector] public iGUI.iGUILabel label174;
  [HideInInspector] public iGUI.iGUILabel label173;
  [HideInInspector] public iGUI.iGUILabel label172;
  [HideInInspector] public iGUI.iGUILabel label171;
  [HideInInspector] public iGUI.iGUILabel label170;//Weapon Type 2
  [HideInInspector] public iGUI.iGUILabel label169;
  [HideInInspector] public iGUI.iGUILabel label168;
  [HideInInspector] public iGUI.iGUILabel label167;
  [HideInInspector] public iGUI.iGUILabel label166;
  [HideInInspector] public iGUI.iGUILabel label165;
  [HideInInspector] public iGUI.iGUILabel label164;
  [HideInInspector] public iGUI.iGUILabel label163;
  [HideInInspector] public iGUI.iGUILabel label162;
  [HideInInspector] public iGUI.iGUILabel label161;
  [HideInInspector] public iGUI.iGUILabel label160;
  [HideInInspector] public iGUI.iGUILabel label159;
  [HideInInspector] public iGUI.iGUILabel label158;
  [HideInInspector] public iGUI.iGUILabel label157;//Weapon Type
  [HideInInspector] public iGUI.iGUILabel label156;
  [HideInInspector] public iGUI.iGUILabel label155;
  [HideInInspector] public iGUI.iGUILabel label154;
  [HideInInspector] public iGUI.iGUILabel label153;
  [HideInInspector] public iGUI.iGUILabel label152;
  [HideInInspector] public iGUI.iGUILabel label151;
  [HideInInspector] public iGUI.iGUILabel label150;
  [HideInInspector] public iGUI.iGUILabel label149;
  [HideInInspector] public iGUI.iGUILabel label148;
  [HideInInspector] public iGUI.iGUILabel label147;
  [HideInInspector] public iGUI.iGUILabel label146;
  [HideInInspector] public iGUI.iGUILabel label145;
  [HideInInspector] public iGUI.iGUILabel label144;
  [HideInInspector] public iGUI.iGUILabel label143;
  [HideInInspector] public iGUI.iGUILabel label142;
  [HideInInspector] public iGUI.iGUILabel label141;
  [HideInInspector] public iGUI.iGUILabel label140;
  [HideInInspector] public iGUI.iGUILabel label139;
  [HideInInspector] public iGUI.iGUILabel label138;
  [HideInInspector] public iGUI.iGUILabel label137;
  [HideInInspector] public iGUI.iGUILabel label136;
  [HideInInspector] public iGUI.iGUILabel label135;
  [HideInInspector] public iGUI.iGUILabel label134;
  [HideInInspector] public iGUI.iGUILabel label133;
  [HideInInspector] public iGUI.iGUILabel label132;
  [HideInInspector] public iGUI.iGUILabel label131;
  [HideInInspector] public iGUI.iGUILabel label130;
  [HideInInspector] public iGUI.iGUILabel label129;
  [HideInInspector] public iGUI.iGUILabel label128;
  [HideInInspector] public iGUI.iGUILabel label127;
  [HideInInspector] public iGUI.iGUILabel label126;
  [HideInInspector] public iGUI.iGUILabel label125;
  [HideInInspector] public iGUI.iGUILabel label124;
  [HideInInspector] public iGUI.iGUILabel label123;//WAVE
  [HideInInspector] public iGUI.iGUILabel label122;
  [HideInInspector] public iGUI.iGUILabel label121;
  [HideInInspector] public iGUI.iGUILabel label120;
  [HideInInspector] public iGUI.iGUILabel label119;
  [HideInInspector] public iGUI.iGUILabel label118;
  [HideInInspector] public iGUI.iGUILabel label117;
  [HideInInspector] public iGUI.iGUILabel label116;
  [HideInInspector] public iGUI.iGUILabel label115;
  [HideInInspector] public iGUI.iGUILabel label114;
  [HideInInspector] public iGUI.iGUILabel label113;
  [HideInInspector] public iGUI.iGUILabel label112;
  [HideInInspector] public iGUI.iGUILabel label111;
  [HideInInspector] public iGUI.iGUILabel label110;
  [HideInInspector] public iGUI.iGUILabel label109;
  [HideInInspector] public iGUI.iGUILabel label108;
  [HideInInspector] public iGUI.iGUILabel label107;
  [HideInInspector] public iGUI.iGUILabel label106;
  [HideInInspector] public iGUI.iGUILabel label105;
  [HideInInspector] public iGUI.iGUILabel label104;
  [HideInInspector] public iGUI.iGUILabel label103;
  [HideInInspector] public iGUI.iGUILabel label102;
  [HideInInspector] public iGUI.iGUILabel label101;
  [HideInInspector] public iGUI.iGUILabel label100;
  [HideInInspector] public iGUI.iGUILabel label99;
  [HideInInspector] public iGUI.iGUILabel label98;
  /// <summary>
  /// label97 is still in the unbroken stretch that ends at label37.
  /// </summary>
  [HideInInspector] public iGUI.iGUILabel label97;
  [HideInInspector] public iGUI.iGUILabel label96;
  [HideInInspector] public iGUI.iGUILabel label95;
  [HideInInspector] public iGUI.iGUILabel label94;
  [HideInInspector] public iGUI.iGUILabel label93;
  [HideInInspector] public iGUI.iGUILabel label92;
  [HideInInspector] public iGUI.iGUILabel label91;
  [HideInInspector] public iGUI.iGUILabel label90;
  [HideInInspector] public iGUI.iGUILabel label89;
  [HideInInspector] public iGUI.iGUILabel label88;
  [HideInInspector] public iGUI.iGUILabel label87;
  [HideInInspector] public iGUI.iGUILabel label86;
  [HideInInspector] public iGUI.iGUILabel label85;
  [HideInInspector] public iGUI.iGUILabel label84;
  [HideInInspector] public iGUI.iGUILabel label83;
  [HideInInspector] public iGUI.iGUILabel label82;
  [HideInInspector] public iGUI.iGUILabel label81;
  [HideInInspector] public iGUI.iGUILabel label80;
  [HideInInspector] public iGUI.iGUILabel label79;
  [HideInInspector] public iGUI.iGUILabel label78;
  [HideInInspector] public iGUI.iGUILabel label77;
  [HideInInspector] public iGUI.iGUILabel label76;
  [HideInInspector] public iGUI.iGUILabel label75;
  [HideInInspector] public iGUI.iGUILabel label74;
  [HideInInspector] public iGUI.iGUILabel label73;
  [HideInInspector] public iGUI.iGUILabel label72;
  [HideInInspector] public iGUI.iGUILabel label71;
  [HideInInspector] public iGUI.iGUILabel label70;
  [HideInInspector] public iGUI.iGUILabel label69;
  [HideInInspector] public iGUI.iGUILabel label68;
  [HideInInspector] public iGUI.iGUILabel label67;//ABILITY
  [HideInInspector] public iGUI.iGUILabel label66;
  [HideInInspector] public iGUI.iGUILabel label65;
  [HideInInspector] public iGUI.iGUILabel label64;
  [HideInInspector] public iGUI.iGUILabel label63;
  [HideInInspector] public iGUI.iGUILabel label62;
  [HideInInspector] public iGUI.iGUILabel label61;
  [HideInInspector] public iGUI.iGUILabel label60;
  [HideInInspector] public iGUI.iGUILabel label59;
  [HideInInspector] public iGUI.iGUILabel label58;
  [HideInInspector] public iGUI.iGUILabel label57;
  [HideInInspector] public iGUI.iGUILabel label56;
  [HideInInspector] public iGUI.iGUILabel label55;
  [HideInInspector] public iGUI.iGUILabel label54;
  [HideInInspector] public iGUI.iGUILabel label53;
  [HideInInspector] public iGUI.iGUILabel label52;
  [HideInInspector] public iGUI.iGUILabel label51;
  [HideInInspector] public iGUI.iGUILabel label50;
  [HideInInspector] public iGUI.iGUILabel label49;
  [HideInInspector] public iGUI.iGUILabel label48;
  [HideInInspector] public iGUI.iGUILabel label47;
  [HideInInspector] public iGUI.iGUILabel label46;
  [HideInInspector] public iGUI.iGUILabel label45;
  [HideInInspector] public iGUI.iGUILabel label44;
  [HideInInspector] public iGUI.iGUILabel label43;
  [HideInInspector] public iGUI.iGUILabel label42;
  [HideInInspector] public iGUI.iGUILabel label41;
  [HideInInspector] public iGUI.iGUILabel label40;
  [HideInInspector] public iGUI.iGUILabel label39;
  [HideInInspector] public iGUI.iGUILabel label38;
  /// <summary>
  /// label37 ends the first unbroken stretch. The next field is label35, so code that walks the
  /// labels by number must skip 36.
  /// </summary>
  [HideInInspector] public iGUI.iGUILabel label37;
  [HideInInspector] public iGUI.iGUILabel label35;
  [HideInInspector] public iGUI.iGUILabel label34;
  [HideInInspector] public iGUI.iGUILabel label33;
  [HideInInspector] public iGUI.iGUILabel label32;
  [HideInInspector] public iGUI.iGUILabel label31;
  [HideInInspector] public iGUI.iGUILabel label30;
  [HideInInspector] public iGUI.iGUILabel label29;
  [HideInInspector] public iGUI.iGUILabel label28;
  [HideInInspector] public iGUI.iGUILabel label27;
  [HideInInspector] public iGUI.iGUILabel label26;
  [HideInInspector] public iGUI.iGUILabel label25;//name
  [HideInInspector] public iGUI.iGUILabel label24;//HIGH SCORE
  [HideInInspector] public iGUI.iGUILabel label23;
  [HideInInspector] public iGUI.iGUILabel label22;
  [HideInInspector] public iGUI.iGUILabel label21;
  [HideInInspector] public iGUI.iGUILabel label20;
  [HideInInspector] public iGUI.iGUILabel label19;
  [HideInInspector] public iGUI.iGUILabel label18;
  [HideInInspector] public iGUI.iGUILabel label17;
  [HideInInspector] public iGUI.iGUILabel label16;
  [HideInInspector] public iGUI.iGUILabel label15;
  [HideInInspector] public iGUI.iGUILabel label14;
  [HideInInspector] public iGUI.iGUILabel label13;
  [HideInInspector] public iGUI.iGUILabel label12;
  [HideInInspector] public iGUI.iGUILabel label11;
  [HideInInspector] public iGUI.iGUILabel label10;
  [HideInInspector] public iGUI.iGUILabel label9;
  [HideInInspector] public iGUI.iGUILabel label8;
  [HideInInspector] public iGUI.iGUILabel label7;
  [HideInInspector] public iGUI.iGUILabel label6;
  [HideInInspector] public iGUI.iGUILabel label5;
  [HideInInspector] public iGUI.iGUILabel label4;
  [HideInInspector] public iGUI.iGUILabel label3;
  [HideInInspector] public iGUI.iGUILabel label2;
  /// <summary>
  /// label1 closes the label run. Like every widget reference, it is null until the scene or code
  /// supplies it.
  /// </summary>
  [HideInInspector] public iGUI.iGUILabel label1;

  /// <summary>
  /// Buttons count down from button188 to button112 without gaps: 188 − 112 + 1 = 77 fields.
  /// </summary>
  [HideInInspector] public iGUI.iGUIButton button188;
  [HideInInspector] public iGUI.iGUIButton button187;
  [HideInInspector] public iGUI.iGUIButton button186;
  [HideInInspector] public iGUI.iGUIButton button185;
  [HideInInspector] public iGUI.iGUIButton button184;
  [HideInInspector] public iGUI.iGUIButton button183;
  [HideInInspector] public iGUI.iGUIButton button182;
  [HideInInspector] public iGUI.iGUIButton button181;
  [HideInInspector] public iGUI.iGUIButton button180;
  [HideInInspector] public iGUI.iGUIButton button179;
  [HideInInspector] public iGUI.iGUIButton button178;
  [HideInInspector] public iGUI.iGUIButton button177;
  [HideInInspector] public iGUI.iGUIButton button176;
  [HideInInspector] public iGUI.iGUIButton button175;
  [HideInInspector] public iGUI.iGUIButton button174;
  [HideInInspector] public iGUI.iGUIButton button173;
  [HideInInspector] public iGUI.iGUIButton button172;
  [HideInInspector] public iGUI.iGUIButton button171;
  [HideInInspector] public iGUI.iGUIButton button170;
  [HideInInspector] public iGUI.iGUIButton button169;
  [HideInInspector] public iGUI.iGUIButton button168;
  [HideInInspector] public iGUI.iGUIButton button167;
  [HideInInspector] public iGUI.iGUIButton button166;
  [HideInInspector] public iGUI.iGUIButton button165;
  [HideInInspector] public iGUI.iGUIButton button164;
  [HideInInspector] public iGUI.iGUIButton button163;
  [HideInInspector] public iGUI.iGUIButton button162;
  [HideInInspector] public iGUI.iGUIButton button161;
  [HideInInspector] public iGUI.iGUIButton button160;
  [HideInInspector] public iGUI.iGUIButton button159;
  [HideInInspector] public iGUI.iGUIButton button158;
  [HideInInspector] public iGUI.iGUIButton button157;
  [HideInInspector] public iGUI.iGUIButton button156;
  [HideInInspector] public iGUI.iGUIButton button155;
  [HideInInspector] public iGUI.iGUIButton button154;
  [HideInInspector] public iGUI.iGUIButton button153;
  [HideInInspector] public iGUI.iGUIButton button152;
  [HideInInspector] public iGUI.iGUIButton button151;
  [HideInInspector] public iGUI.iGUIButton button150;
  [HideInInspector] public iGUI.iGUIButton button149;
  [HideInInspector] public iGUI.iGUIButton button148;
  [HideInInspector] public iGUI.iGUIButton button147;
  [HideInInspector] public iGUI.iGUIButton button146;
  [HideInInspector] public iGUI.iGUIButton button145;
  [HideInInspector] public iGUI.iGUIButton button144;
  [HideInInspector] public iGUI.iGUIButton button143;
  [HideInInspector] public iGUI.iGUIButton button142;
  [HideInInspector] public iGUI.iGUIButton button141;
  [HideInInspector] public iGUI.iGUIButton button140;
  [HideInInspector] public iGUI.iGUIButton button139;
  [HideInInspector] public iGUI.iGUIButton button138;
  [HideInInspector] public iGUI.iGUIButton button137;
  [HideInInspector] public iGUI.iGUIButton button136;
  [HideInInspector] public iGUI.iGUIButton button135;
  [HideInInspector] public iGUI.iGUIButton button134;
  [HideInInspector] public iGUI.iGUIButton button133;
  [HideInInspector] public iGUI.iGUIButton button132;
  [HideInInspector] public iGUI.iGUIButton button131;
  [HideInInspector] public iGUI.iGUIButton button130;
  [HideInInspector] public iGUI.iGUIButton button129;
  [HideInInspector] public iGUI.iGUIButton button128;
  [HideInInspector] public iGUI.iGUIButton button127;
  [HideInInspector] public iGUI.iGUIButton button126;
  [HideInInspector] public iGUI.iGUIButton button125;
  [HideInInspector] public iGUI.iGUIButton button124;
  [HideInInspector] public iGUI.iGUIButton button123;
  [HideInInspector] public iGUI.iGUIButton button122;
  [HideInInspector] public iGUI.iGUIButton button121;
  [HideInInspector] public iGUI.iGUIButton button120;
  [HideInInspector] public iGUI.iGUIButton button119;
  [HideInInspector] public iGUI.iGUIButton button118;
  [HideInInspector] public iGUI.iGUIButton button117;
  [HideInInspector] public iGUI.iGUIButton button116;
  [HideInInspector] public iGUI.iGUIButton button115;
  [HideInInspector] public iGUI.iGUIButton button114;
  [HideInInspector] public iGUI.iGUIButton button113;
  [HideInInspector] public iGUI.iGUIButton button112;
  /// <summary>
  /// button105 to button111 have no field in this part. The run resumes at button104 and continues
  /// without gaps to button1, which adds 104 fields for a total of 181 buttons.
  /// </summary>
  [HideInInspector] public iGUI.iGUIButton button104;
  [HideInInspector] public iGUI.iGUIButton button103;
  [HideInInspector] public iGUI.iGUIButton button102;
  [HideInInspector] public iGUI.iGUIButton button101;
  [HideInInspector] public iGUI.iGUIButton button100;
  [HideInInspector] public iGUI.iGUIButton button99;
  [HideInInspector] public iGUI.iGUIButton button98;
  [HideInInspector] public iGUI.iGUIButton button97;
  [HideInInspector] public iGUI.iGUIButton button96;
  [HideInInspector] public iGUI.iGUIButton button95;
  [HideInInspector] public iGUI.iGUIButton button94;
  [HideInInspector] public iGUI.iGUIButton button93;
  [HideInInspector] public iGUI.iGUIButton button92;
  [HideInInspector] public iGUI.iGUIButton button91;
  [HideInInspector] public iGUI.iGUIButton button90;
  [HideInInspector] public iGUI.iGUIButton button89;
  [HideInInspector] public iGUI.iGUIButton button88;
  [HideInInspector] public iGUI.iGUIButton button87;
  [HideInInspector] public iGUI.iGUIButton button86;
  [HideInInspector] public iGUI.iGUIButton button85;
  [HideInInspector] public iGUI.iGUIButton button84;
  [HideInInspector] public iGUI.iGUIButton button83;
  [HideInInspector] public iGUI.iGUIButton button82;
  [HideInInspector] public iGUI.iGUIButton button81;
  [HideInInspector] public iGUI.iGUIButton button80;
  [HideInInspector] public iGUI.iGUIButton button79;
  /// <summary>
  /// button78 is in the unbroken stretch from button104 to button1.
  /// </summary>
  [HideInInspector] public iGUI.iGUIButton button78;
  [HideInInspector] public iGUI.iGUIButton button77;
  [HideInInspector] public iGUI.iGUIButton button76;
  [HideInInspector] public iGUI.iGUIButton button75;
  [HideInInspector] public iGUI.iGUIButton button74;
  [HideInInspector] public iGUI.iGUIButton button73;
  [HideInInspector] public iGUI.iGUIButton button72;
  [HideInInspector] public iGUI.iGUIButton button71;
  [HideInInspector] public iGUI.iGUIButton button70;
  [HideInInspector] public iGUI.iGUIButton button69;
  [HideInInspector] public iGUI.iGUIButton button68;
  [HideInInspector] public iGUI.iGUIButton button67;
  [HideInInspector] public iGUI.iGUIButton button66;
  [HideInInspector] public iGUI.iGUIButton button65;
  [HideInInspector] public iGUI.iGUIButton button64;
  [HideInInspector] public iGUI.iGUIButton button63;
  [HideInInspector] public iGUI.iGUIButton button62;
  [HideInInspector] public iGUI.iGUIButton button61;
  [HideInInspector] public iGUI.iGUIButton button60;
  [HideInInspector] public iGUI.iGUIButton button59;
  [HideInInspector] public iGUI.iGUIButton button58;
  [HideInInspector] public iGUI.iGUIButton button57;
  [HideInInspector] public iGUI.iGUIButton button56;
  [HideInInspector] public iGUI.iGUIButton button55;
  [HideInInspector] public iGUI.iGUIButton button54;
  [HideInInspector] public iGUI.iGUIButton button53;
  [HideInInspector] public iGUI.iGUIButton button52;
  [HideInInspector] public iGUI.iGUIButton button51;
  [HideInInspector] public iGUI.iGUIButton button50;
  [HideInInspector] public iGUI.iGUIButton button49;
  [HideInInspector] public iGUI.iGUIButton button48;
  [HideInInspector] public iGUI.iGUIButton button47;
  [HideInInspector] public iGUI.iGUIButton button46;
  [HideInInspector] public iGUI.iGUIButton button45;
  [HideInInspector] public iGUI.iGUIButton button44;
  [HideInInspector] public iGUI.iGUIButton button43;
  [HideInInspector] public iGUI.iGUIButton button42;
  [HideInInspector] public iGUI.iGUIButton button41;
  [HideInInspector] public iGUI.iGUIButton button40;
  [HideInInspector] public iGUI.iGUIButton button39;
  [HideInInspector] public iGUI.iGUIButton button38;
  [HideInInspector] public iGUI.iGUIButton button37;
  [HideInInspector] public iGUI.iGUIButton button36;
  [HideInInspector] public iGUI.iGUIButton button35;
  [HideInInspector] public iGUI.iGUIButton button34;
  [HideInInspector] public iGUI.iGUIButton button33;
  [HideInInspector] public iGUI.iGUIButton button32;
  [HideInInspector] public iGUI.iGUIButton button31;
  [HideInInspector] public iGUI.iGUIButton button30;
  [HideInInspector] public iGUI.iGUIButton button29;
  [HideInInspector] public iGUI.iGUIButton button28;
  [HideInInspector] public iGUI.iGUIButton button27;
  [HideInInspector] public iGUI.iGUIButton button26;
  [HideInInspector] public iGUI.iGUIButton button25;
  [HideInInspector] public iGUI.iGUIButton button24;
  [HideInInspector] public iGUI.iGUIButton button23;
  [HideInInspector] public iGUI.iGUIButton button22;
  [HideInInspector] public iGUI.iGUIButton button21;
  [HideInInspector] public iGUI.iGUIButton button20;
  [HideInInspector] public iGUI.iGUIButton button19;
  [HideInInspector] public iGUI.iGUIButton button18;
  [HideInInspector] public iGUI.iGUIButton button17;
  [HideInInspector] public iGUI.iGUIButton button16;
  [HideInInspector] public iGUI.iGUIButton button15;
  [HideInInspector] public iGUI.iGUIButton button14;
  [HideInInspector] public iGUI.iGUIButton button13;
  [HideInInspector] public iGUI.iGUIButton button12;
  [HideInInspector] public iGUI.iGUIButton button11;
  [HideInInspector] public iGUI.iGUIButton button10;
  [HideInInspector] public iGUI.iGUIButton button9;
  [HideInInspector] public iGUI.iGUIButton button8;
  [HideInInspector] public iGUI.iGUIButton button7;
  [HideInInspector] public iGUI.iGUIButton button6;
  [HideInInspector] public iGUI.iGUIButton button5;
  [HideInInspector] public iGUI.iGUIButton button4;
  [HideInInspector] public iGUI.iGUIButton button3;
  [HideInInspector] public iGUI.iGUIButton button2;
  /// <summary>
  /// button1 ends the button run. Serialized references here follow the same rule: renaming one
  /// loses the value saved in the scene.
  /// </summary>
  [HideInInspector] public iGUI.iGUIButton button1;

  /// <summary>
  /// Containers run from container45 down to container1. container34 is the only missing number, so
  /// this part holds 11 + 33 = 44 container fields.
  /// </summary>
  [HideInInspector] public iGUI.iGUIContainer container45;
  [HideInInspector] public iGUI.iGUIContainer container44;
  [HideInInspector] public iGUI.iGUIContainer container43;
  [HideInInspector] public iGUI.iGUIContainer container42;
  [HideInInspector] public iGUI.iGUIContainer container41;
  [HideInInspector] public iGUI.iGUIContainer container40;
  [HideInInspector] public iGUI.iGUIContainer container39;
  [HideInInspector] public iGUI.iGUIContainer container38;
  [HideInInspector] public iGUI.iGUIContainer container37;
  [HideInInspector] public iGUI.iGUIContainer container36;
  [HideInInspector] public iGUI.iGUIContainer container35;
  [HideInInspector] public iGUI.iGUIContainer container33;
  [HideInInspector] public iGUI.iGUIContainer container32;
  [HideInInspector] public iGUI.iGUIContainer container31;
  [HideInInspector] public iGUI.iGUIContainer container30;
  [HideInInspector] public iGUI.iGUIContainer container29;
  [HideInInspector] public iGUI.iGUIContainer container28;
  [HideInInspector] public iGUI.iGUIContainer container27;
  [HideInInspector] public iGUI.iGUIContainer container26;
  [HideInInspector] public iGUI.iGUIContainer container25;
  /// <summary>
  /// The trailing remark names this container's role. Whatever it holds, its link comes only from
  /// scene data or assignment, as with the others.
  /// </summary>
  [HideInInspector] public iGUI.iGUIContainer container24;//Weapon
  [HideInInspector] public iGUI.iGUIContainer container23;
  [HideInInspector] public iGUI.iGUIContainer container22;
  [HideInInspector] public iGUI.iGUIContainer container21;
  [HideInInspector] public iGUI.iGUIContainer container20;
  [HideInInspector] public iGUI.iGUIContainer container19;
  [HideInInspector] public iGUI.iGUIContainer container18;
  [HideInInspector] public iGUI.iGUIContainer container17;
  [HideInInspector] public iGUI.iGUIContainer container16;
  [HideInInspector] public iGUI.iGUIContainer container15;
  [HideInInspector] public iGUI.iGUIContainer container14;
  [HideInInspector] public iGUI.iGUIContainer container13;
  [HideInInspector] public iGUI.iGUIContainer container12;
  [HideInInspector] public iGUI.iGUIContainer container11;
  [HideInInspector] public iGUI.iGUIContainer container10;
  [HideInInspector] public iGUI.iGUIContainer container9;
  [HideInInspector] public iGUI.iGUIContainer container8;
  [HideInInspector] public iGUI.iGUIContainer container7;
  [HideInInspector] public iGUI.iGUIContainer container6;
  [HideInInspector] public iGUI.iGUIContainer container5;
  [HideInInspector] public iGUI.iGUIContainer container4;
  [HideInInspector] public iGUI.iGUIContainer container3;
  [HideInInspector] public iGUI.iGUIContainer container2;
  [HideInInspector] public iGUI.iGUIContainer container1;

  /// <summary>
  /// Six text fields numbered 6 down to 1 with no gap.
  /// </summary>
  [HideInInspector] public iGUI.iGUITextfield textfield6;
  [HideInInspector] public iGUI.iGUITextfield textfield5;
  [HideInInspector] public iGUI.iGUITextfield textfield4;
  [HideInInspector] public iGUI.iGUITextfield textfield3;
  [HideInInspector] public iGUI.iGUITextfield textfield2;
  [HideInInspector] public iGUI.iGUITextfield textfield1;

  /// <summary>
  /// Seven scroll views numbered 7 down to 1 with no gap.
  /// </summary>
  [HideInInspector] public iGUI.iGUIScrollView scrollView7;
  [HideInInspector] public iGUI.iGUIScrollView scrollView6;
  [HideInInspector] public iGUI.iGUIScrollView scrollView5;
  [HideInInspector] public iGUI.iGUIScrollView scrollView4;
  [HideInInspector] public iGUI.iGUIScrollView scrollView3;
  [HideInInspector] public iGUI.iGUIScrollView scrollView2;
  [HideInInspector] public iGUI.iGUIScrollView scrollView1;

  /// <summary>
  /// The second half of the progress-bar run. Bars 4 to 9 are declared at the top of the class.
  /// </summary>
  [HideInInspector] public iGUI.iGUIProgressBar progressBar3;
  [HideInInspector] public iGUI.iGUIProgressBar progressBar2;
  [HideInInspector] public iGUI.iGUIProgressBar progressBar1;

  /// <summary>
  /// The only drop-down list reference in this part.
  /// </summary>
  [HideInInspector] public iGUI.iGUIDropDownList dropDownList1;

  /// <summary>
  /// Because it is static, Unity does not serialize this field, and it holds one value shared by
  /// every instance of the class. It starts null and stays null until code assigns it.
  /// </summary>
  [HideInInspector] public static iGUI.iGUIRoot root1;

  /// <summary>
  /// From here on, fields declared without public are private, since class members default to
  /// private in C#. Unity does not serialize them, so a new component starts at null for strings
  /// and references, 0 for numbers and false for bools. This string starts null rather than empty.
  /// </summary>
  private string _userId;
  private bool g_b_Adv_Click_Done;
  /// <summary>
  /// No access modifier is written, so this field is private just like its explicitly private
  /// neighbours. Other classes cannot read it.
  /// </summary>
  bool g_b_InterAdvDone;
  /// <summary>
  /// A float field starts at 0f, so any comparison against it before the first assignment sees
  /// zero.
  /// </summary>
  private float g_fTime2CheckServerLive;
  /// <summary>
  /// Texture2D is a UnityEngine.Object. Once the texture it points to is destroyed, Unity's
  /// overloaded equality makes the reference compare equal to null even though the field still
  /// holds it.
  /// </summary>
  Texture2D g_Tex2D_GameLogo;
  private bool g_b_SV3_NotAllow_Press;
  /// <summary>
  /// Private float, not serialized, so it restarts at 0f whenever the component is created.
  /// </summary>
  private float g_f_Prev_ScrollView3_Y;
  /// <summary>
  /// These five status ints are public without HideInInspector, so Unity serializes them and shows
  /// them in the Inspector. A value saved in the scene replaces the default 0 when the component
  /// loads.
  /// </summary>
  public int g_nBTN_67_Status;
  public int g_nBTN_95_Status;
  public int g_nBTN_104_Status;
  public int g_nBTN_128_Status;
  public int g_nBTN_69_Status;
  /// <summary>
  /// Private int that starts at 0, not kept between component creations.
  /// </summary>
  private int g_nTouchFreq;
  /// <summary>
  /// Public float, so it is serialized and editable in the Inspector, and other classes can write
  /// it directly.
  /// </summary>
  public float g_f_Prev_ScrollY;
  private bool g_b_ADV_Trigger;
  /// <summary>
  /// Public and static, so Unity does not serialize it. One flag is shared by every instance and
  /// reachable from any class as iGUICode_World.g_bReqSave. It starts false and keeps its value
  /// until code changes it or the managed domain reloads.
  /// </summary>
  public static bool g_bReqSave;
  /// <summary>
  /// Private int that starts at 0 on each new component.
  /// </summary>
  private int g_n_DailyReward_Stage;
  /// <summary>
  /// Public int, serialized and shown in the Inspector, so a scene value overrides the default 0.
  /// </summary>
  public int g_nCheck_Run;
  /// <summary>
  /// No initializer and not serialized, so each new component starts with this field at 0.
  /// </summary>
  private int g_nLang;//0Eng
  /// <summary>
  /// Public without HideInInspector, so Unity shows this field in the Inspector and restores an
  /// AudioSource assigned there. If nothing is assigned it is null.
  /// </summary>
  public AudioSource bgmMusic;
  /// <summary>
  /// These private ints all start at 0 and are not saved with the scene.
  /// </summary>
  private int g_n_InterAdv_Stage;
  private int g_n_InterAdv_Chartboost_Stage;
  private int g_n_ForceClose;
  private int g_n_Reg_Type;
  private int g_n_Gift_UploadReq;
  /// <summary>
  /// A private static reference to the class's own type, shared by every instance and not
  /// serialized. A single static field can point at only one component at a time. Once that
  /// component is destroyed, the reference compares equal to null under Unity's overloaded equality
  /// while the field itself is not cleared.
  /// </summary>
  private static iGUICode_World instance;
  private int g_n_InterAdType;
  /// <summary>
  /// Declared as long, so it holds values beyond int's maximum of 2,147,483,647. Casting it to int
  /// without a check would wrap for larger values; for example, 3,000,000,000 becomes
  /// −1,294,967,296.
  /// </summary>
  private long g_l_purchasedTimeLocal;
  /// <summary>
  /// Private string that is null until assigned, so calling a member on it before then throws
  /// NullReferenceException.
  /// </summary>
  private string g_str_purchasedProductID;
  private bool g_b_BillReady;
  /// <summary>
  /// No access modifier, so private. The GameObject reference is null until assigned and compares
  /// equal to null once its object is destroyed.
  /// </summary>
  GameObject gobjs_Car;
  private int g_nSel;
  private int g_nSet_Disp;
  /// <summary>
  /// Three independent public ints, each serialized and visible in the Inspector. Nothing in their
  /// declarations ties one value to another, so any relation among them holds only if the code that
  /// writes them keeps it.
  /// </summary>
  public int g_nBuy_Qty;
  public int g_nBuy_SinglePrice;
  public int g_nBuy_Amount;
  /// <summary>
  /// Private bool that starts false on every new component.
  /// </summary>
  private bool g_b_Disable_Admob;
  /// <summary>
  /// Public int, serialized with the scene, so a stored value replaces 0 at load.
  /// </summary>
  public int g_n_MoneyAdd_New;
  /// <summary>
  /// Only the first of these three strings is public. It alone is serialized and reachable from
  /// other classes, while the _1 and _2 siblings start null on every new component.
  /// </summary>
  public string g_str_LB_T_17_0;
  private string g_str_LB_T_17_1;
  private string g_str_LB_T_17_2;
  /// <summary>
  /// Private strings, not serialized, null until code assigns them.
  /// </summary>
  private string g_str_dailyTime_0;
  private string g_str_dailyTime_1;
  private string g_str_Daily_Remain_Time;
  /// <summary>
  /// Rect is a struct, so this field cannot be null. It starts with x, y, width and height all 0.
  /// </summary>
  private Rect g_rect_ScrollView2;
  private bool g_b_DynamCreate;
  /// <summary>
  /// Visibility is mixed in this group of flags. The public ones (Add, FB, Ranking, IAP) are
  /// serialized and can be set in the Inspector, while the private ones (ADC, Game_FB, Coins)
  /// always start false on a new component.
  /// </summary>
  public bool g_b_Hide_Add_Button;
  private bool g_b_Hide_ADC_Button;
  public bool g_b_Hide_FB_Button;
  public bool g_b_Hide_Ranking;
  private bool g_b_Hide_Game_FB;
  public bool g_b_Disable_IAP;
  private bool g_b_Disable_Coins;
  /// <summary>
  /// Public ints, serialized and shown in the Inspector, so a scene value replaces the default 0.
  /// </summary>
  public int g_n_PlatformID;
  public int g_n_NetVersion;
  /// <summary>
  /// Private int, reset to 0 whenever the component is created.
  /// </summary>
  private int g_n_OneByFrame_Start;
  /// <summary>
  /// Public int, serialized and writable by other classes.
  /// </summary>
  public int g_nTrackStart;
  private int g_n_DeviceID_TimeCount;
  /// <summary>
  /// Public fields, serialized and shown in the Inspector. The bool starts false and the int starts
  /// 0 unless the scene stores other values.
  /// </summary>
  public bool g_b_WeaponEnBDone;
  public int g_nItemTypeSel;
  private bool g_b_AddValueNow;
  private bool g_b_Adv_Click_Down;
  /// <summary>
  /// Private Texture2D reference, null until assigned and not saved with the scene.
  /// </summary>
  private Texture2D Texx2D;
  /// <summary>
  /// Arrays declared without a size or initializer, so they are null until created. Once created
  /// their length is fixed, unlike the lists below, which grow with Add.
  /// </summary>
  iGUI.iGUILabel[] g_bank_igui_label;
  iGUI.iGUIButton[] g_bank_igui_btn;
  /// <summary>
  /// These lists are null until something creates them with new. Calling Add, Count or a loop on
  /// one before that throws NullReferenceException. A list stores references only, so clearing it
  /// does not destroy the widgets it pointed to.
  /// </summary>
  List<iGUI.iGUILabel> g_lis_igui_lbl;
  List<iGUI.iGUIButton> g_lis_igui_btn;
  List<iGUI.iGUIContainer> g_lis_igui_container;
  /// <summary>
  /// Two public ints, serialized and visible. Both start at 0 unless the scene stores other values.
  /// </summary>
  public int g_n_WeaponDeal_Sel_One;
  public int g_n_WeaponDeal_Sel_Two;
  /// <summary>
  /// Private int that starts at 0.
  /// </summary>
  private int g_n_Go2_MultiMode;
  public xmltext g_xml_Text;
  public wd_rank g_wd_Rank;
  public wd_ach g_wd_Ach;
  public wd_chat g_wd_Chat;
  public wd_frd g_wd_Frd;
  public wd_fb g_wd_Fb;
  public wd_tt g_wd_Tt;
  public wd_adv g_wd_Adv;
  public wd_cardetail g_wd_Cardetail;
  public wd_weap g_wd_Weap;
  public wd_scetrack g_wd_Scetrack;
  public wd_shop g_wd_Shop;
  /// <summary>
  /// The last of the helper references. It follows the same serialization rule as the others in
  /// this group.
  /// </summary>
  public wd_core g_wd_Core;
  /// <summary>
  /// Static, so one value is shared by every instance and Unity does not serialize it. With no
  /// initializer, it is null until code assigns it.
  /// </summary>
  static Dictionary<string, int> jn;
  static Dictionary<string, int> jo;
  static Dictionary<string, int> jp;
}
