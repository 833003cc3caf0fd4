#pragma warning disable 1591

namespace WhiteSmile {
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() { Android.Runtime.ResourceIdManager.UpdateIdValues(); }
		
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int bg = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int Bildausschnitt_D = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Bildausschnitt_D1 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int btncam = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int btninfo = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int btnlib = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int homew_d = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int ic_launcher = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int Icon = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int layoutlang_d1_aus = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int layoutlang_d21 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int layoutlang_d3 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int layoutlang_d4 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int layoutlang_d5 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int lightw_d = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int line = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int logo = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int logo_small = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int next = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int Overlay_E = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int Rechteck_D = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int Regler_D = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int rotate = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int whitesmile = 2130837527;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f050003
			public const int compare_image1 = 2131034115;
			
			// aapt resource value: 0x7f050005
			public const int compare_image2 = 2131034117;
			
			// aapt resource value: 0x7f050004
			public const int compare_imageLayout = 2131034116;
			
			// aapt resource value: 0x7f050002
			public const int compare_layout = 2131034114;
			
			// aapt resource value: 0x7f050001
			public const int frameLayout1 = 2131034113;
			
			// aapt resource value: 0x7f050009
			public const int hw_btn = 2131034121;
			
			// aapt resource value: 0x7f05000f
			public const int imageButton1 = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int imageButton2 = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int imageButton3 = 2131034129;
			
			// aapt resource value: 0x7f050006
			public const int imageView1 = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int imageView2 = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int imageView3 = 2131034120;
			
			// aapt resource value: 0x7f05000d
			public const int info_help = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int info_how = 2131034126;
			
			// aapt resource value: 0x7f05000c
			public const int info_info = 2131034124;
			
			// aapt resource value: 0x7f05000b
			public const int linearLayout1 = 2131034123;
			
			// aapt resource value: 0x7f05000a
			public const int lw_btn = 2131034122;
			
			// aapt resource value: 0x7f050000
			public const int scrollView1 = 2131034112;
			
			// aapt resource value: 0x7f050012
			public const int selectTeeth_Layout = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int selectTeeth_image = 2131034131;
			
			// aapt resource value: 0x7f050016
			public const int select_next = 2131034134;
			
			// aapt resource value: 0x7f050014
			public const int select_splash = 2131034132;
			
			// aapt resource value: 0x7f050015
			public const int select_splash2 = 2131034133;
			
			// aapt resource value: 0x7f050017
			public const int transform_layout = 2131034135;
			
			// aapt resource value: 0x7f050019
			public const int transform_next = 2131034137;
			
			// aapt resource value: 0x7f05001a
			public const int transform_rotate = 2131034138;
			
			// aapt resource value: 0x7f050018
			public const int transform_splash = 2131034136;
			
			// aapt resource value: 0x7f05001c
			public const int whitening_image = 2131034140;
			
			// aapt resource value: 0x7f05001b
			public const int whitening_layout = 2131034139;
			
			// aapt resource value: 0x7f05001f
			public const int whitening_next = 2131034143;
			
			// aapt resource value: 0x7f05001d
			public const int whitening_slider = 2131034141;
			
			// aapt resource value: 0x7f05001e
			public const int whitening_splash = 2131034142;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Compare = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Help = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int HomeWhitening = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int How = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Info = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int InfoDetail = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int LightWhitening = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Main = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int SelectTeeth = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Transform = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int Whitening = 2130903050;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040000
			public const int app_name = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int compare_title = 2130968578;
			
			// aapt resource value: 0x7f040014
			public const int exception = 2130968596;
			
			// aapt resource value: 0x7f040007
			public const int gotomenu = 2130968583;
			
			// aapt resource value: 0x7f040010
			public const int help_btn = 2130968592;
			
			// aapt resource value: 0x7f040008
			public const int help_title = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int homeWhitening_title = 2130968585;
			
			// aapt resource value: 0x7f040012
			public const int how_btn = 2130968594;
			
			// aapt resource value: 0x7f04000a
			public const int how_title = 2130968586;
			
			// aapt resource value: 0x7f040011
			public const int info_btn = 2130968593;
			
			// aapt resource value: 0x7f04000b
			public const int info_title = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int lightWhitening_title = 2130968588;
			
			// aapt resource value: 0x7f040013
			public const int oom = 2130968595;
			
			// aapt resource value: 0x7f04000d
			public const int picture_location = 2130968589;
			
			// aapt resource value: 0x7f040001
			public const int save = 2130968577;
			
			// aapt resource value: 0x7f040004
			public const int save_compare = 2130968580;
			
			// aapt resource value: 0x7f040003
			public const int save_whitened = 2130968579;
			
			// aapt resource value: 0x7f04000f
			public const int selectTeeth_title = 2130968591;
			
			// aapt resource value: 0x7f040005
			public const int share_fb = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int share_twitter = 2130968582;
			
			// aapt resource value: 0x7f04000e
			public const int whitening_amount = 2130968590;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {}
		}
	}
}

#pragma warning restore 1591
