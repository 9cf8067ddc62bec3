#pragma warning disable 1591

namespace Droid {

    /// <summary>
    ///   App-level identifier object
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.1.0.5")]
    public partial class Resource {

        /// <summary>
        ///   drawable resource identifiers
        /// </summary>
        public partial class Drawable {

			// aapt resource value: 0x7f080000
			public const int background = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int btn_circular_step_colored = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int btn_circular_step_white = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int exo_icon_pause = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int exo_icon_play = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int featured_default = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int gradient = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int gradient_rounded_bg = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int home_placeholder = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int ic_coach = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int ic_complete = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int ic_connect = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int ic_give = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int ic_group_member_placeholder = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int ic_incomplete = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int ic_serve = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int ic_share = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int ic_waterdrop = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int ic_worship = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int image_church = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int image_coach = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int image_connect = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int image_give = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int image_group_placeholder = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int image_serve = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int image_share = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int image_waterdrop = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int nextsteps_exam_baptism = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int nextsteps_exam_coach = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int nextsteps_exam_connect = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int nextsteps_exam_give = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int nextsteps_exam_serve = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int nextsteps_exam_share = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int nextsteps_exam_worship = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int nextsteps_icon_baptism = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int nextsteps_icon_coach = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int nextsteps_icon_connect = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int nextsteps_icon_give = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int nextsteps_icon_serve = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int nextsteps_icon_share = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int nextsteps_icon_worship = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int notification = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int replacement = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int RoundedCornersPlaceholder = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int step_complete = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int step_incomplete = 2131230765;
			
            static Drawable()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Drawable()
            {
            }
        }

        /// <summary>
        ///   font resource identifiers
        /// </summary>
        public class Font {
            
            // aapt resource value: 0x7f090000
            public const int akrobat_bold = 2131296256;
            
            // aapt resource value: 0x7f090001
            public const int akrobat_extra_light = 2131296257;
            
            // aapt resource value: 0x7f090002
            public const int akrobat_regular = 2131296258;
            
            // aapt resource value: 0x7f090003
            public const int heebo_bold = 2131296259;
            
            // aapt resource value: 0x7f090004
            public const int heebo_light = 2131296260;
            
            // aapt resource value: 0x7f090005
            public const int heebo_medium = 2131296261;
            
            // aapt resource value: 0x7f090006
            public const int heebo_regular = 2131296262;
            
            static Font()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Font()
            {
            }
        }

		
		/// <summary>
		///   animation resource identifiers
		/// </summary>
		public partial class Animation {
			
			// aapt resource value: 0x7f010000
			public const int anim_slide_in_left = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int anim_slide_out_left = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int enter_from_right = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int exit_to_left = 2130771971;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}

		/// <summary>
		///   dimension resource identifiers
		/// </summary>
		public partial class Dimension {
			
			// aapt resource value: 0x7f070000
			public const int circular_progress_stroke_width = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int default_corner_radius = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int familydetail_separator_height = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int home_pager_page_margin = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int home_promos_page_margin = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int hor_divider_height_1dp = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int nextsteps_viewpager_page_margin = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int page_margin_width = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int pager_margin = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int pagerPageMargin = 2131165193;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}

		/// <summary>
		///   mipmap resource identifiers
		/// </summary>
		public partial class Mipmap {
			
			// aapt resource value: 0x7f130000
			public const int about_mipmap = 2131951616;
			
			// aapt resource value: 0x7f130001
			public const int ic_launcher = 2131951617;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}

		public partial class Id {
			
			// aapt resource value: 0x7f0a0000
			public const int actionBar_backArrow = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int activityIndicator = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int address = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int address_horizontal_rule = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int address_icon = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int address_label = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int addressDivider = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int addressIcon = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int age = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int age_text = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int ageTextView = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int ap_board_associate_pastor_image = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int ap_board_associate_pastor_name = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int ap_board_background = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int ap_board_date = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int ap_board_guideline = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int ap_board_layout = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int ap_board_line_graphic = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int ap_board_summary = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int ap_board_tip_of_the_week = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int ap_board_tip_of_the_week_text = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int assistant_coaches = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int associate_pastor_call = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int associate_pastor_email = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int associate_pastor_horizontal_rule = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int associate_pastor_image = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int associate_pastor_label = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int associate_pastor_name = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int at_midaria = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int at_midaria_date = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int at_midaria_description = 2131361822;
			
			// aapt resource value: 0x7f0a001f
			public const int at_midaria_image = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int at_midaria_title = 2131361824;
			
			// aapt resource value: 0x7f0a0021
			public const int author = 2131361825;
			
			// aapt resource value: 0x7f0a0022
			public const int back_arrow = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public const int back_button = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int back_button_container = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int backArrow = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int backArrowView = 2131361830;
			
			// aapt resource value: 0x7f0a0027
			public const int background = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int background_image = 2131361832;
			
			// aapt resource value: 0x7f0a0029
			public const int BackgroundImageView = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int backgroundImageView = 2131361834;
			
			// aapt resource value: 0x7f0a002b
			public const int BaptismButton = 2131361835;
			
			// aapt resource value: 0x7f0a002c
			public const int BaptismImage = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int bible_done = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int bibleMainLayout = 2131361838;
			
			// aapt resource value: 0x7f0a002f
			public const int birthday = 2131361839;
			
			// aapt resource value: 0x7f0a0030
			public const int body = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int btnDPCamera = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int btnDPLocation = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int btnDPNotifications = 2131361843;
			
			// aapt resource value: 0x7f0a0034
			public const int button_back = 2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int button_save = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int call_button = 2131361846;
			
			// aapt resource value: 0x7f0a0037
			public const int campus = 2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int campus_locations_btn = 2131361848;
			
			// aapt resource value: 0x7f0a0039
			public const int CancelImageButton = 2131361849;
			
			// aapt resource value: 0x7f0a003a
			public const int change_photo = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int channel = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int checkInButton = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int child_image = 2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int childcareIcon = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int childname_text = 2131361855;
			
			// aapt resource value: 0x7f0a0040
			public const int city = 2131361856;
			
			// aapt resource value: 0x7f0a0041
			public const int close = 2131361857;
			
			// aapt resource value: 0x7f0a0042
			public const int close_button = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int closeButton = 2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int coach_call = 2131361860;
			
			// aapt resource value: 0x7f0a0045
			public const int coach_email = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int coach_horizontal_rule = 2131361862;
			
			// aapt resource value: 0x7f0a0047
			public const int coach_image = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int coach_label = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int coach_name = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int CoachButton = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int CoachImage = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int confirm_password_box = 2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int confirmPasswordEdit = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int ConnectButton = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int ConnectImage = 2131361871;
			
			// aapt resource value: 0x7f0a0050
			public const int container = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int content_frame = 2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int createAccount_frameLayout = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int createAccountButton = 2131361875;
			
			// aapt resource value: 0x7f0a0054
			public const int createAccountSecond_confirmPasswordEdit = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int createAccountSecond_doneButton = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int createAccountSecond_learnMoreView = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int createAccountSecond_passwordEdit = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int current_message_title = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int current_series_pager = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int current_series_pager_indicator = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int current_series_title = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int current_series_title_wrapper = 2131361884;
			
			// aapt resource value: 0x7f0a005d
			public const int curriculum = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int cydeRoAccessWifiSettingsBtn = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int cydeRoConnectDisconnectBtn = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int cydeRoStatusTextView = 2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int daterange = 2131361889;
			
			// aapt resource value: 0x7f0a0062
			public const int daysLabel = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int description = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int description_horizontal_rule = 2131361892;
			
			// aapt resource value: 0x7f0a0065
			public const int description_label = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int description_text = 2131361894;
			
			// aapt resource value: 0x7f0a0067
			public const int detailsView = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int device_permissions_btn = 2131361896;
			
			// aapt resource value: 0x7f0a0069
			public const int discussion_topic_description_1 = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int discussion_topic_description_2 = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int discussion_topic_icon_1 = 2131361899;
			
			// aapt resource value: 0x7f0a006c
			public const int discussion_topic_icon_2 = 2131361900;
			
			// aapt resource value: 0x7f0a006d
			public const int discussion_topic_title_1 = 2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int discussion_topic_title_2 = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int done_button = 2131361903;
			
			// aapt resource value: 0x7f0a0070
			public const int edit_photo = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int edit_profile_btn = 2131361905;
			
			// aapt resource value: 0x7f0a0072
			public const int editprofile_button = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int EditProfileButton = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int email = 2131361908;
			
			// aapt resource value: 0x7f0a0075
			public const int email_box = 2131361909;
			
			// aapt resource value: 0x7f0a0076
			public const int email_button = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int email_group = 2131361911;
			
			// aapt resource value: 0x7f0a0078
			public const int email_horizontal_rule = 2131361912;
			
			// aapt resource value: 0x7f0a0079
			public const int email_icon = 2131361913;
			
			// aapt resource value: 0x7f0a007a
			public const int email_label = 2131361914;
			
			// aapt resource value: 0x7f0a007b
			public const int faith_building_description = 2131361915;
			
			// aapt resource value: 0x7f0a007c
			public const int faith_building_title = 2131361916;
			
			// aapt resource value: 0x7f0a007d
			public const int family_label = 2131361917;
			
			// aapt resource value: 0x7f0a007e
			public const int family_layout = 2131361918;
			
			// aapt resource value: 0x7f0a007f
			public const int family_members_list = 2131361919;
			
			// aapt resource value: 0x7f0a0080
			public const int familyLabel = 2131361920;
			
			// aapt resource value: 0x7f0a0081
			public const int familyLayout = 2131361921;
			
			// aapt resource value: 0x7f0a0082
			public const int first_name = 2131361922;
			
			// aapt resource value: 0x7f0a0083
			public const int first_name_box = 2131361923;
			
			// aapt resource value: 0x7f0a0084
			public const int forYouPagerIndicator = 2131361924;
			
			// aapt resource value: 0x7f0a0085
			public const int forYouViewPager = 2131361925;
			
			// aapt resource value: 0x7f0a0086
			public const int fragment_container = 2131361926;
			
			// aapt resource value: 0x7f0a0087
			public const int fragment_stream_progressbar = 2131361927;
			
			// aapt resource value: 0x7f0a0088
			public const int fragmentHost = 2131361928;
			
			// aapt resource value: 0x7f0a0089
			public const int give_now_button = 2131361929;
			
			// aapt resource value: 0x7f0a008a
			public const int GiveButton = 2131361930;
			
			// aapt resource value: 0x7f0a008b
			public const int GiveImage = 2131361931;
			
			// aapt resource value: 0x7f0a008c
			public const int gross = 2131361932;
			
			// aapt resource value: 0x7f0a008d
			public const int group_finder_btn = 2131361933;
			
			// aapt resource value: 0x7f0a008e
			public const int group_member_image = 2131361934;
			
			// aapt resource value: 0x7f0a008f
			public const int groupLabel = 2131361935;
			
			// aapt resource value: 0x7f0a0090
			public const int groupLayout = 2131361936;
			
			// aapt resource value: 0x7f0a0091
			public const int groupWebView = 2131361937;
			
			// aapt resource value: 0x7f0a0092
			public const int header_container = 2131361938;
			
			// aapt resource value: 0x7f0a0093
			public const int hoursLabel = 2131361939;
			
			// aapt resource value: 0x7f0a0094
			public const int IconImageView = 2131361940;
			
			// aapt resource value: 0x7f0a0095
			public const int image = 2131361941;
			
			// aapt resource value: 0x7f0a0096
			public const int imageView = 2131361942;
			
			// aapt resource value: 0x7f0a0097
			public const int indicator = 2131361943;
			
			// aapt resource value: 0x7f0a0098
			public const int item_label = 2131361944;
			
			// aapt resource value: 0x7f0a0099
			public const int iv_back = 2131361945;
			
			// aapt resource value: 0x7f0a009a
			public const int iv_background = 2131361946;
			
			// aapt resource value: 0x7f0a009b
			public const int kid_friendly = 2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int kid_friendly_horizontal_rule = 2131361948;
			
			// aapt resource value: 0x7f0a009d
			public const int kid_friendly_label = 2131361949;
			
			// aapt resource value: 0x7f0a009e
			public const int last_name = 2131361950;
			
			// aapt resource value: 0x7f0a009f
			public const int last_name_box = 2131361951;
			
			// aapt resource value: 0x7f0a00a0
			public const int layout_canvas = 2131361952;
			
			// aapt resource value: 0x7f0a00a1
			public const int layout_event_fragment_container = 2131361953;
			
			// aapt resource value: 0x7f0a00a2
			public const int learn_more_button = 2131361954;
			
			// aapt resource value: 0x7f0a00a3
			public const int learnMoreButton = 2131361955;
			
			// aapt resource value: 0x7f0a00a4
			public const int lifeTrainingButton = 2131361956;
			
			// aapt resource value: 0x7f0a00a5
			public const int live_countdown_view = 2131361957;
			
			// aapt resource value: 0x7f0a00a6
			public const int logout_btn = 2131361958;
			
			// aapt resource value: 0x7f0a00a7
			public const int manage_account_button = 2131361959;
			
			// aapt resource value: 0x7f0a00a8
			public const int mediaLibraryButton = 2131361960;
			
			// aapt resource value: 0x7f0a00a9
			public const int meeting_time = 2131361961;
			
			// aapt resource value: 0x7f0a00aa
			public const int meetingTimeTextView = 2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int minutesLabel = 2131361963;
			
			// aapt resource value: 0x7f0a00ac
			public const int my_notes_btn = 2131361964;
			
			// aapt resource value: 0x7f0a00ad
			public const int name = 2131361965;
			
			// aapt resource value: 0x7f0a00ae
			public const int name_text = 2131361966;
			
			// aapt resource value: 0x7f0a00af
			public const int nameTextView = 2131361967;
			
			// aapt resource value: 0x7f0a00b0
			public const int new_password_box = 2131361968;
			
			// aapt resource value: 0x7f0a00b1
			public const int next_button = 2131361969;
			
			// aapt resource value: 0x7f0a00b2
			public const int next_step_baptism = 2131361970;
			
			// aapt resource value: 0x7f0a00b3
			public const int next_step_connect = 2131361971;
			
			// aapt resource value: 0x7f0a00b4
			public const int next_step_give = 2131361972;
			
			// aapt resource value: 0x7f0a00b5
			public const int next_step_serve = 2131361973;
			
			// aapt resource value: 0x7f0a00b6
			public const int next_step_share = 2131361974;
			
			// aapt resource value: 0x7f0a00b7
			public const int next_step_worship = 2131361975;
			
			// aapt resource value: 0x7f0a00b8
			public const int NextStepButton = 2131361976;
			
			// aapt resource value: 0x7f0a00b9
			public const int NextStepDescriptionLabel = 2131361977;
			
			// aapt resource value: 0x7f0a00ba
			public const int nextsteps_close_button = 2131361978;
			
			// aapt resource value: 0x7f0a00bb
			public const int nextStepsProgress = 2131361979;
			
			// aapt resource value: 0x7f0a00bc
			public const int NextStepsToolbar = 2131361980;
			
			// aapt resource value: 0x7f0a00bd
			public const int notification_play_button = 2131361981;
			
			// aapt resource value: 0x7f0a00be
			public const int notification_speaker_view = 2131361982;
			
			// aapt resource value: 0x7f0a00bf
			public const int notification_stop_button = 2131361983;
			
			// aapt resource value: 0x7f0a00c0
			public const int notification_title_view = 2131361984;
			
			// aapt resource value: 0x7f0a00c1
			public const int number_box_1 = 2131361985;
			
			// aapt resource value: 0x7f0a00c2
			public const int number_box_2 = 2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int number_box_3 = 2131361987;
			
			// aapt resource value: 0x7f0a00c4
			public const int number_box_4 = 2131361988;
			
			// aapt resource value: 0x7f0a00c5
			public const int number_box_5 = 2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int number_box_6 = 2131361990;
			
			// aapt resource value: 0x7f0a00c7
			public const int numberbox1 = 2131361991;
			
			// aapt resource value: 0x7f0a00c8
			public const int numberbox2 = 2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int numberbox3 = 2131361993;
			
			// aapt resource value: 0x7f0a00ca
			public const int numberbox4 = 2131361994;
			
			// aapt resource value: 0x7f0a00cb
			public const int numberbox5 = 2131361995;
			
			// aapt resource value: 0x7f0a00cc
			public const int numberbox6 = 2131361996;
			
			// aapt resource value: 0x7f0a00cd
			public const int pager = 2131361997;
			
			// aapt resource value: 0x7f0a00ce
			public const int pager_indicator = 2131361998;
			
			// aapt resource value: 0x7f0a00cf
			public const int pagerIndicator = 2131361999;
			
			// aapt resource value: 0x7f0a00d0
			public const int passwordEdit = 2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public const int past_series = 2131362001;
			
			// aapt resource value: 0x7f0a00d2
			public const int percentage = 2131362002;
			
			// aapt resource value: 0x7f0a00d3
			public const int percentage_seek = 2131362003;
			
			// aapt resource value: 0x7f0a00d4
			public const int phone = 2131362004;
			
			// aapt resource value: 0x7f0a00d5
			public const int phone_horizontal_rule = 2131362005;
			
			// aapt resource value: 0x7f0a00d6
			public const int phone_icon = 2131362006;
			
			// aapt resource value: 0x7f0a00d7
			public const int phone_label = 2131362007;
			
			// aapt resource value: 0x7f0a00d8
			public const int photoImageView = 2131362008;
			
			// aapt resource value: 0x7f0a00d9
			public const int placeholderView_label = 2131362009;
			
			// aapt resource value: 0x7f0a00da
			public const int prayer_request_btn = 2131362010;
			
			// aapt resource value: 0x7f0a00db
			public const int profile_image = 2131362011;
			
			// aapt resource value: 0x7f0a00dc
			public const int profile_name = 2131362012;
			
			// aapt resource value: 0x7f0a00dd
			public const int profile_photo_label = 2131362013;
			
			// aapt resource value: 0x7f0a00de
			public const int profile_username = 2131362014;
			
			// aapt resource value: 0x7f0a00df
			public const int profilePhoto = 2131362015;
			
			// aapt resource value: 0x7f0a00e0
			public const int progress = 2131362016;
			
			// aapt resource value: 0x7f0a00e1
			public const int progress_indicator = 2131362017;
			
			// aapt resource value: 0x7f0a00e2
			public const int progressBar = 2131362018;
			
			// aapt resource value: 0x7f0a00e3
			public const int promotionsViewPager = 2131362019;
			
			// aapt resource value: 0x7f0a00e4
			public const int qrCheckInImg = 2131362020;
			
			// aapt resource value: 0x7f0a00e5
			public const int readingPlansButton = 2131362021;
			
			// aapt resource value: 0x7f0a00e6
			public const int recycler_view = 2131362022;
			
			// aapt resource value: 0x7f0a00e7
			public const int recyclerView = 2131362023;
			
			// aapt resource value: 0x7f0a00e8
			public const int refresh_button = 2131362024;
			
			// aapt resource value: 0x7f0a00e9
			public const int relation_text = 2131362025;
			
			// aapt resource value: 0x7f0a00ea
			public const int remove_account_btn = 2131362026;
			
			// aapt resource value: 0x7f0a00eb
			public const int RemoveStepButton = 2131362027;
			
			// aapt resource value: 0x7f0a00ec
			public const int resetButton = 2131362028;
			
			// aapt resource value: 0x7f0a00ed
			public const int right_now = 2131362029;
			
			// aapt resource value: 0x7f0a00ee
			public const int role_text = 2131362030;
			
			// aapt resource value: 0x7f0a00ef
			public const int roster_label = 2131362031;
			
			// aapt resource value: 0x7f0a00f0
			public const int roster_recycler = 2131362032;
			
			// aapt resource value: 0x7f0a00f1
			public const int save_button = 2131362033;
			
			// aapt resource value: 0x7f0a00f2
			public const int secondsLabel = 2131362034;
			
			// aapt resource value: 0x7f0a00f3
			public const int selected_check = 2131362035;
			
			// aapt resource value: 0x7f0a00f4
			public const int ServeButton = 2131362036;
			
			// aapt resource value: 0x7f0a00f5
			public const int ServeImage = 2131362037;
			
			// aapt resource value: 0x7f0a00f6
			public const int share = 2131362038;
			
			// aapt resource value: 0x7f0a00f7
			public const int share_button = 2131362039;
			
			// aapt resource value: 0x7f0a00f8
			public const int ShareButton = 2131362040;
			
			// aapt resource value: 0x7f0a00f9
			public const int ShareImage = 2131362041;
			
			// aapt resource value: 0x7f0a00fa
			public const int sms_button = 2131362042;
			
			// aapt resource value: 0x7f0a00fb
			public const int spanish_link = 2131362043;
			
			// aapt resource value: 0x7f0a00fc
			public const int StartAudioTranslation = 2131362044;
			
			// aapt resource value: 0x7f0a00fd
			public const int state = 2131362045;
			
			// aapt resource value: 0x7f0a00fe
			public const int step_baptism = 2131362046;
			
			// aapt resource value: 0x7f0a00ff
			public const int step_connect = 2131362047;
			
			// aapt resource value: 0x7f0a0100
			public const int step_give = 2131362048;
			
			// aapt resource value: 0x7f0a0101
			public const int step_serve = 2131362049;
			
			// aapt resource value: 0x7f0a0102
			public const int step_share = 2131362050;
			
			// aapt resource value: 0x7f0a0103
			public const int step_worship = 2131362051;
			
			// aapt resource value: 0x7f0a0104
			public const int street = 2131362052;
			
			// aapt resource value: 0x7f0a0105
			public const int submit_correction_btn = 2131362053;
			
			// aapt resource value: 0x7f0a0106
			public const int subtitle = 2131362054;
			
			// aapt resource value: 0x7f0a0107
			public const int subtitle_text = 2131362055;
			
			// aapt resource value: 0x7f0a0108
			public const int subTitleLabel = 2131362056;
			
			// aapt resource value: 0x7f0a0109
			public const int subtitleTextView = 2131362057;
			
			// aapt resource value: 0x7f0a010a
			public const int summers_until_adulthood = 2131362058;
			
			// aapt resource value: 0x7f0a010b
			public const int tab_layout = 2131362059;
			
			// aapt resource value: 0x7f0a010c
			public const int TakeNextStepsButton = 2131362060;
			
			// aapt resource value: 0x7f0a010d
			public const int takeNotes = 2131362061;
			
			// aapt resource value: 0x7f0a010e
			public const int takeNotesBanner = 2131362062;
			
			// aapt resource value: 0x7f0a010f
			public const int takeNotesButton = 2131362063;
			
			// aapt resource value: 0x7f0a0110
			public const int talkToSomeoneButton = 2131362064;
			
			// aapt resource value: 0x7f0a0111
			public const int thumbnail = 2131362065;
			
			// aapt resource value: 0x7f0a0112
			public const int thumbnail_image = 2131362066;
			
			// aapt resource value: 0x7f0a0113
			public const int thumbnailImageView = 2131362067;
			
			// aapt resource value: 0x7f0a0114
			public const int timestamp = 2131362068;
			
			// aapt resource value: 0x7f0a0115
			public const int tithe = 2131362069;
			
			// aapt resource value: 0x7f0a0116
			public const int title = 2131362070;
			
			// aapt resource value: 0x7f0a0117
			public const int title1 = 2131362071;
			
			// aapt resource value: 0x7f0a0118
			public const int title_text = 2131362072;
			
			// aapt resource value: 0x7f0a0119
			public const int titleLabel = 2131362073;
			
			// aapt resource value: 0x7f0a011a
			public const int titleTextView = 2131362074;
			
			// aapt resource value: 0x7f0a011b
			public const int titleView = 2131362075;
			
			// aapt resource value: 0x7f0a011c
			public const int toolBarView = 2131362076;
			
			// aapt resource value: 0x7f0a011d
			public const int toolbox = 2131362077;
			
			// aapt resource value: 0x7f0a011e
			public const int txtTranslationLive = 2131362078;
			
			// aapt resource value: 0x7f0a011f
			public const int verticalScrollView = 2131362079;
			
			// aapt resource value: 0x7f0a0120
			public const int video_date = 2131362080;
			
			// aapt resource value: 0x7f0a0121
			public const int video_name = 2131362081;
			
			// aapt resource value: 0x7f0a0122
			public const int video_thumbnail = 2131362082;
			
			// aapt resource value: 0x7f0a0123
			public const int view_button = 2131362083;
			
			// aapt resource value: 0x7f0a0124
			public const int view_older_messages_button = 2131362084;
			
			// aapt resource value: 0x7f0a0125
			public const int view_pager = 2131362085;
			
			// aapt resource value: 0x7f0a0126
			public const int view_toolbox_messages_item_date = 2131362086;
			
			// aapt resource value: 0x7f0a0127
			public const int view_toolbox_messages_item_image = 2131362087;
			
			// aapt resource value: 0x7f0a0128
			public const int view_toolbox_messages_item_study_guide = 2131362088;
			
			// aapt resource value: 0x7f0a0129
			public const int view_toolbox_messages_item_title = 2131362089;
			
			// aapt resource value: 0x7f0a012a
			public const int viewBookButton = 2131362090;
			
			// aapt resource value: 0x7f0a012b
			public const int watch_live_view = 2131362091;
			
			// aapt resource value: 0x7f0a012c
			public const int watchButton = 2131362092;
			
			// aapt resource value: 0x7f0a012d
			public const int web_view = 2131362093;
			
			// aapt resource value: 0x7f0a012e
			public const int welcomeLabel = 2131362094;
			
			// aapt resource value: 0x7f0a012f
			public const int WorshipButton = 2131362095;
			
			// aapt resource value: 0x7f0a0130
			public const int WorshipImage = 2131362096;
			
			// aapt resource value: 0x7f0a0131
			public const int zip = 2131362097;
			
			// aapt resource value: 0x7f0a0132
			public const int baptism_date = 2131362098;
			
			// aapt resource value: 0x7f0a0133
			public const int baptism_time = 2131362099;
			
			// aapt resource value: 0x7f0a0134
			public const int baptism_times = 2131362100;
			
			// aapt resource value: 0x7f0a0135
			public const int faq_layout = 2131362101;
			
			// aapt resource value: 0x7f0a0136
			public const int notes_button = 2131362102;
			
			// aapt resource value: 0x7f0a0137
			public const int play_button = 2131362103;
			
			// aapt resource value: 0x7f0a0138
			public const int continue_button = 2131362104;
			
			// aapt resource value: 0x7f0a0139
			public const int create_account_button = 2131362105;
			
			// aapt resource value: 0x7f0a013a
			public const int forgot_password_button = 2131362106;
			
			// aapt resource value: 0x7f0a013b
			public const int password = 2131362107;
			
			// aapt resource value: 0x7f0a013c
			public const int sign_in_button = 2131362108;
			
			// aapt resource value: 0x7f0a013d
			public const int skip_button = 2131362109;
			
			// aapt resource value: 0x7f0a013e
			public const int username = 2131362110;
			
			// aapt resource value: 0x7f0a013f
			public const int baptism_message = 2131362111;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}

		public class Integer {
			
			// aapt resource value: 0x7f0b0000
			public const int abc_config_activityDefaultDur = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int abc_config_activityShortDur = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int app_bar_elevation_anim_duration = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int bottom_sheet_slide_duration = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int cancel_button_image_alpha = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int config_tooltipAnimTime = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int design_snackbar_text_max_lines = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int design_tab_indicator_anim_duration_ms = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int exo_media_button_opacity_percentage_disabled = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int exo_media_button_opacity_percentage_enabled = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int google_play_services_version = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int hide_password_duration = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int mr_cast_volume_slider_layout_animation_duration_ms = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int mr_controller_volume_group_list_animation_duration_ms = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int mr_controller_volume_group_list_fade_in_duration_ms = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int mr_controller_volume_group_list_fade_out_duration_ms = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int mr_update_routes_delay_ms = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int mtrl_badge_max_character_count = 2131427345;
			
			// aapt resource value: 0x7f0b0012
			public const int mtrl_btn_anim_delay_ms = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int mtrl_btn_anim_duration_ms = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int mtrl_calendar_header_orientation = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int mtrl_calendar_selection_text_lines = 2131427349;
			
			// aapt resource value: 0x7f0b0016
			public const int mtrl_calendar_year_selector_span = 2131427350;
			
			// aapt resource value: 0x7f0b0017
			public const int mtrl_card_anim_delay_ms = 2131427351;
			
			// aapt resource value: 0x7f0b0018
			public const int mtrl_card_anim_duration_ms = 2131427352;
			
			// aapt resource value: 0x7f0b0019
			public const int mtrl_chip_anim_duration = 2131427353;
			
			// aapt resource value: 0x7f0b001a
			public const int mtrl_tab_indicator_anim_duration_ms = 2131427354;
			
			// aapt resource value: 0x7f0b001b
			public const int show_password_duration = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int status_bar_notification_info_maxnum = 2131427356;
			
			// aapt resource value: 0x7f0b001d
			public const int wifi_signal_level_percent_min = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int wifi_speed_default_min_mbps = 2131427358;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Interpolator {
			
			// aapt resource value: 0x7f0c0000
			public const int btn_checkbox_checked_mtrl_animation_interpolator_0 = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int btn_checkbox_checked_mtrl_animation_interpolator_1 = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_0 = 2131492866;
			
			// aapt resource value: 0x7f0c0003
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_1 = 2131492867;
			
			// aapt resource value: 0x7f0c0004
			public const int btn_radio_to_off_mtrl_animation_interpolator_0 = 2131492868;
			
			// aapt resource value: 0x7f0c0005
			public const int btn_radio_to_on_mtrl_animation_interpolator_0 = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int fast_out_slow_in = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int mr_fast_out_slow_in = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int mr_linear_out_slow_in = 2131492872;
			
			// aapt resource value: 0x7f0c0009
			public const int mtrl_fast_out_linear_in = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int mtrl_fast_out_slow_in = 2131492874;
			
			// aapt resource value: 0x7f0c000b
			public const int mtrl_linear = 2131492875;
			
			// aapt resource value: 0x7f0c000c
			public const int mtrl_linear_out_slow_in = 2131492876;
			
			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f0d0000
			public const int abc_action_bar_title_item = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int abc_action_bar_up_container = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int abc_action_menu_item_layout = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int abc_action_menu_layout = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int abc_action_mode_bar = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int abc_action_mode_close_item_material = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int abc_activity_chooser_view = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int abc_activity_chooser_view_list_item = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int abc_alert_dialog_button_bar_material = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int abc_alert_dialog_material = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int abc_alert_dialog_title_material = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int abc_cascading_menu_item_layout = 2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int abc_dialog_title_material = 2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int abc_expanded_menu_layout = 2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int abc_list_menu_item_checkbox = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int abc_list_menu_item_icon = 2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int abc_list_menu_item_layout = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int abc_list_menu_item_radio = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int abc_popup_menu_header_item_layout = 2131558418;
			
			// aapt resource value: 0x7f0d0013
			public const int abc_popup_menu_item_layout = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int abc_screen_content_include = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int abc_screen_simple = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int abc_screen_simple_overlay_action_mode = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int abc_screen_toolbar = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int abc_search_dropdown_item_icons_2line = 2131558424;
			
			// aapt resource value: 0x7f0d0019
			public const int abc_search_view = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int abc_select_dialog_material = 2131558426;
			
			// aapt resource value: 0x7f0d001b
			public const int abc_tooltip = 2131558427;
			
			// aapt resource value: 0x7f0d001c
			public const int actionbar_custom = 2131558428;
			
			// aapt resource value: 0x7f0d001d
			public const int activity_cydero = 2131558429;
			
			// aapt resource value: 0x7f0d001e
			public const int activity_cyderointro = 2131558430;
			
			// aapt resource value: 0x7f0d001f
			public const int ActivityBaptismDetail = 2131558431;
			
			// aapt resource value: 0x7f0d0020
			public const int ActivityBiblePassage = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int activity_campuslocationweb = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int ActivityChildDetail = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int activity_devicepermissions = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int ActivityEditProfile = 2131558436;
			
			// aapt resource value: 0x7f0d0025
			public const int ActivityGroupDetail = 2131558437;
			
			// aapt resource value: 0x7f0d0026
			public const int activity_home = 2131558438;
			
			// aapt resource value: 0x7f0d0027
			public const int activity_imagecrop = 2131558439;
			
			// aapt resource value: 0x7f0d0028
			public const int ActivityLifeTraining = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int ActivityMessagePlayer = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int activity_myfamily = 2131558442;
			
			// aapt resource value: 0x7f0d002b
			public const int activity_neighborhoodgroupsearch = 2131558443;
			
			// aapt resource value: 0x7f0d002c
			public const int activity_next_steps = 2131558444;
			
			// aapt resource value: 0x7f0d002d
			public const int NotesActivity = 2131558445;
			
			// aapt resource value: 0x7f0d002e
			public const int activity_notes_list = 2131558446;
			
			// aapt resource value: 0x7f0d002f
			public const int ActivitySeriesDetail = 2131558447;
			
			// aapt resource value: 0x7f0d0030
			public const int ActivityVideoPlayer = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int activity_web_view = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int activity_welcome = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int custom_dialog = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int component_datepicker = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int design_bottom_navigation_item = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int design_bottom_sheet_dialog = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int design_layout_snackbar = 2131558455;
			
			// aapt resource value: 0x7f0d0038
			public const int design_layout_snackbar_include = 2131558456;
			
			// aapt resource value: 0x7f0d0039
			public const int design_layout_tab_icon = 2131558457;
			
			// aapt resource value: 0x7f0d003a
			public const int design_layout_tab_text = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int design_menu_item_action_area = 2131558459;
			
			// aapt resource value: 0x7f0d003c
			public const int design_navigation_item = 2131558460;
			
			// aapt resource value: 0x7f0d003d
			public const int design_navigation_item_header = 2131558461;
			
			// aapt resource value: 0x7f0d003e
			public const int design_navigation_item_separator = 2131558462;
			
			// aapt resource value: 0x7f0d003f
			public const int design_navigation_item_subheader = 2131558463;
			
			// aapt resource value: 0x7f0d0040
			public const int design_navigation_menu = 2131558464;
			
			// aapt resource value: 0x7f0d0041
			public const int design_navigation_menu_item = 2131558465;
			
			// aapt resource value: 0x7f0d0042
			public const int design_text_input_end_icon = 2131558466;
			
			// aapt resource value: 0x7f0d0043
			public const int design_text_input_start_icon = 2131558467;
			
			// aapt resource value: 0x7f0d0044
			public const int dialog_fragment_full_page_ad = 2131558468;
			
			// aapt resource value: 0x7f0d0045
			public const int exo_list_divider = 2131558469;
			
			// aapt resource value: 0x7f0d0046
			public const int exo_playback_control_view = 2131558470;
			
			// aapt resource value: 0x7f0d0047
			public const int exo_player_control_view = 2131558471;
			
			// aapt resource value: 0x7f0d0048
			public const int exo_player_view = 2131558472;
			
			// aapt resource value: 0x7f0d0049
			public const int exo_simple_player_view = 2131558473;
			
			// aapt resource value: 0x7f0d004a
			public const int exo_track_selection_dialog = 2131558474;
			
			// aapt resource value: 0x7f0d004b
			public const int fragment_menu = 2131558475;
			
			// aapt resource value: 0x7f0d004c
			public const int fragment_menu_list = 2131558476;
			
			// aapt resource value: 0x7f0d004d
			public const int fragment_player = 2131558477;
			
			// aapt resource value: 0x7f0d004e
			public const int fragment_video = 2131558478;
			
			// aapt resource value: 0x7f0d004f
			public const int fragment_web_view = 2131558479;
			
			// aapt resource value: 0x7f0d0050
			public const int bible_passage_fragment = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int check_in_successful = 2131558481;
			
			// aapt resource value: 0x7f0d0052
			public const int child_detail_view = 2131558482;
			
			// aapt resource value: 0x7f0d0053
			public const int fragment_confirm_account = 2131558483;
			
			// aapt resource value: 0x7f0d0054
			public const int FragmentConfirmEmail = 2131558484;
			
			// aapt resource value: 0x7f0d0055
			public const int fragment_create_account_container = 2131558485;
			
			// aapt resource value: 0x7f0d0056
			public const int fragment_create_account_first = 2131558486;
			
			// aapt resource value: 0x7f0d0057
			public const int fragment_create_account_second = 2131558487;
			
			// aapt resource value: 0x7f0d0058
			public const int fragment_editprofile = 2131558488;
			
			// aapt resource value: 0x7f0d0059
			public const int fragment_forgot_password = 2131558489;
			
			// aapt resource value: 0x7f0d005a
			public const int FragmentForgotPasswordContainer = 2131558490;
			
			// aapt resource value: 0x7f0d005b
			public const int give_fragment = 2131558491;
			
			// aapt resource value: 0x7f0d005c
			public const int fragment_group_coach_toolbox = 2131558492;
			
			// aapt resource value: 0x7f0d005d
			public const int fragment_group_detail = 2131558493;
			
			// aapt resource value: 0x7f0d005e
			public const int fragment_group_member_detail = 2131558494;
			
			// aapt resource value: 0x7f0d005f
			public const int fragment_home = 2131558495;
			
			// aapt resource value: 0x7f0d0060
			public const int fragment_life_training_book_detail = 2131558496;
			
			// aapt resource value: 0x7f0d0061
			public const int fragment_life_training_topics = 2131558497;
			
			// aapt resource value: 0x7f0d0062
			public const int fragment_life_training_topic_detail = 2131558498;
			
			// aapt resource value: 0x7f0d0063
			public const int list_dialog = 2131558499;
			
			// aapt resource value: 0x7f0d0064
			public const int messages_fragment = 2131558500;
			
			// aapt resource value: 0x7f0d0065
			public const int fragment_more = 2131558501;
			
			// aapt resource value: 0x7f0d0066
			public const int fragment_notes = 2131558502;
			
			// aapt resource value: 0x7f0d0067
			public const int fragment_placeholder = 2131558503;
			
			// aapt resource value: 0x7f0d0068
			public const int FragmentProgressDialog = 2131558504;
			
			// aapt resource value: 0x7f0d0069
			public const int fragment_promo_details = 2131558505;
			
			// aapt resource value: 0x7f0d006a
			public const int fragment_reset_password = 2131558506;
			
			// aapt resource value: 0x7f0d006b
			public const int fragment_reset_password_forgot = 2131558507;
			
			// aapt resource value: 0x7f0d006c
			public const int fragment_sign_in = 2131558508;
			
			// aapt resource value: 0x7f0d006d
			public const int fragment_sign_in_container = 2131558509;
			
			// aapt resource value: 0x7f0d006e
			public const int string_picker_fragment = 2131558510;
			
			// aapt resource value: 0x7f0d006f
			public const int fragment_campus_location_web = 2131558511;
			
			// aapt resource value: 0x7f0d0070
			public const int fragment_group_web = 2131558512;
			
			// aapt resource value: 0x7f0d0071
			public const int fragment_notes_web = 2131558513;
			
			// aapt resource value: 0x7f0d0072
			public const int fragment_welcome = 2131558514;
			
			// aapt resource value: 0x7f0d0073
			public const int ImageCrop = 2131558515;
			
			// aapt resource value: 0x7f0d0074
			public const int listitem_menu = 2131558516;
			
			// aapt resource value: 0x7f0d0075
			public const int listitem_menu_logo = 2131558517;
			
			// aapt resource value: 0x7f0d0076
			public const int main_fragment_container = 2131558518;
			
			// aapt resource value: 0x7f0d0077
			public const int material_chip_input_combo = 2131558519;
			
			// aapt resource value: 0x7f0d0078
			public const int material_clock_display = 2131558520;
			
			// aapt resource value: 0x7f0d0079
			public const int material_clock_display_divider = 2131558521;
			
			// aapt resource value: 0x7f0d007a
			public const int material_clock_period_toggle = 2131558522;
			
			// aapt resource value: 0x7f0d007b
			public const int material_clock_period_toggle_land = 2131558523;
			
			// aapt resource value: 0x7f0d007c
			public const int material_clockface_textview = 2131558524;
			
			// aapt resource value: 0x7f0d007d
			public const int material_clockface_view = 2131558525;
			
			// aapt resource value: 0x7f0d007e
			public const int material_radial_view_group = 2131558526;
			
			// aapt resource value: 0x7f0d007f
			public const int material_textinput_timepicker = 2131558527;
			
			// aapt resource value: 0x7f0d0080
			public const int material_time_chip = 2131558528;
			
			// aapt resource value: 0x7f0d0081
			public const int material_time_input = 2131558529;
			
			// aapt resource value: 0x7f0d0082
			public const int material_timepicker = 2131558530;
			
			// aapt resource value: 0x7f0d0083
			public const int material_timepicker_dialog = 2131558531;
			
			// aapt resource value: 0x7f0d0084
			public const int material_timepicker_textinput_display = 2131558532;
			
			// aapt resource value: 0x7f0d0085
			public const int mr_cast_dialog = 2131558533;
			
			// aapt resource value: 0x7f0d0086
			public const int mr_cast_group_item = 2131558534;
			
			// aapt resource value: 0x7f0d0087
			public const int mr_cast_group_volume_item = 2131558535;
			
			// aapt resource value: 0x7f0d0088
			public const int mr_cast_header_item = 2131558536;
			
			// aapt resource value: 0x7f0d0089
			public const int mr_cast_media_metadata = 2131558537;
			
			// aapt resource value: 0x7f0d008a
			public const int mr_cast_route_item = 2131558538;
			
			// aapt resource value: 0x7f0d008b
			public const int mr_chooser_dialog = 2131558539;
			
			// aapt resource value: 0x7f0d008c
			public const int mr_chooser_list_item = 2131558540;
			
			// aapt resource value: 0x7f0d008d
			public const int mr_controller_material_dialog_b = 2131558541;
			
			// aapt resource value: 0x7f0d008e
			public const int mr_controller_volume_item = 2131558542;
			
			// aapt resource value: 0x7f0d008f
			public const int mr_picker_dialog = 2131558543;
			
			// aapt resource value: 0x7f0d0090
			public const int mr_picker_header_item = 2131558544;
			
			// aapt resource value: 0x7f0d0091
			public const int mr_picker_route_item = 2131558545;
			
			// aapt resource value: 0x7f0d0092
			public const int mr_playback_control = 2131558546;
			
			// aapt resource value: 0x7f0d0093
			public const int mr_volume_control = 2131558547;
			
			// aapt resource value: 0x7f0d0094
			public const int mtrl_alert_dialog = 2131558548;
			
			// aapt resource value: 0x7f0d0095
			public const int mtrl_alert_dialog_actions = 2131558549;
			
			// aapt resource value: 0x7f0d0096
			public const int mtrl_alert_dialog_title = 2131558550;
			
			// aapt resource value: 0x7f0d0097
			public const int mtrl_alert_select_dialog_item = 2131558551;
			
			// aapt resource value: 0x7f0d0098
			public const int mtrl_alert_select_dialog_multichoice = 2131558552;
			
			// aapt resource value: 0x7f0d0099
			public const int mtrl_alert_select_dialog_singlechoice = 2131558553;
			
			// aapt resource value: 0x7f0d009a
			public const int mtrl_calendar_day = 2131558554;
			
			// aapt resource value: 0x7f0d009b
			public const int mtrl_calendar_day_of_week = 2131558555;
			
			// aapt resource value: 0x7f0d009c
			public const int mtrl_calendar_days_of_week = 2131558556;
			
			// aapt resource value: 0x7f0d009d
			public const int mtrl_calendar_horizontal = 2131558557;
			
			// aapt resource value: 0x7f0d009e
			public const int mtrl_calendar_month = 2131558558;
			
			// aapt resource value: 0x7f0d009f
			public const int mtrl_calendar_month_labeled = 2131558559;
			
			// aapt resource value: 0x7f0d00a0
			public const int mtrl_calendar_month_navigation = 2131558560;
			
			// aapt resource value: 0x7f0d00a1
			public const int mtrl_calendar_months = 2131558561;
			
			// aapt resource value: 0x7f0d00a2
			public const int mtrl_calendar_vertical = 2131558562;
			
			// aapt resource value: 0x7f0d00a3
			public const int mtrl_calendar_year = 2131558563;
			
			// aapt resource value: 0x7f0d00a4
			public const int mtrl_layout_snackbar = 2131558564;
			
			// aapt resource value: 0x7f0d00a5
			public const int mtrl_layout_snackbar_include = 2131558565;
			
			// aapt resource value: 0x7f0d00a6
			public const int mtrl_picker_actions = 2131558566;
			
			// aapt resource value: 0x7f0d00a7
			public const int mtrl_picker_dialog = 2131558567;
			
			// aapt resource value: 0x7f0d00a8
			public const int mtrl_picker_fullscreen = 2131558568;
			
			// aapt resource value: 0x7f0d00a9
			public const int mtrl_picker_header_dialog = 2131558569;
			
			// aapt resource value: 0x7f0d00aa
			public const int mtrl_picker_header_fullscreen = 2131558570;
			
			// aapt resource value: 0x7f0d00ab
			public const int mtrl_picker_header_selection_text = 2131558571;
			
			// aapt resource value: 0x7f0d00ac
			public const int mtrl_picker_header_title_text = 2131558572;
			
			// aapt resource value: 0x7f0d00ad
			public const int mtrl_picker_header_toggle = 2131558573;
			
			// aapt resource value: 0x7f0d00ae
			public const int mtrl_picker_text_input_date = 2131558574;
			
			// aapt resource value: 0x7f0d00af
			public const int mtrl_picker_text_input_date_range = 2131558575;
			
			// aapt resource value: 0x7f0d00b0
			public const int notification_action = 2131558576;
			
			// aapt resource value: 0x7f0d00b1
			public const int notification_action_tombstone = 2131558577;
			
			// aapt resource value: 0x7f0d00b2
			public const int notification_media_action = 2131558578;
			
			// aapt resource value: 0x7f0d00b3
			public const int notification_media_cancel_action = 2131558579;
			
			// aapt resource value: 0x7f0d00b4
			public const int notification_template_big_media = 2131558580;
			
			// aapt resource value: 0x7f0d00b5
			public const int notification_template_big_media_custom = 2131558581;
			
			// aapt resource value: 0x7f0d00b6
			public const int notification_template_big_media_narrow = 2131558582;
			
			// aapt resource value: 0x7f0d00b7
			public const int notification_template_big_media_narrow_custom = 2131558583;
			
			// aapt resource value: 0x7f0d00b8
			public const int notification_template_custom_big = 2131558584;
			
			// aapt resource value: 0x7f0d00b9
			public const int notification_template_icon_group = 2131558585;
			
			// aapt resource value: 0x7f0d00ba
			public const int notification_template_lines_media = 2131558586;
			
			// aapt resource value: 0x7f0d00bb
			public const int notification_template_media = 2131558587;
			
			// aapt resource value: 0x7f0d00bc
			public const int notification_template_media_custom = 2131558588;
			
			// aapt resource value: 0x7f0d00bd
			public const int notification_template_part_chronometer = 2131558589;
			
			// aapt resource value: 0x7f0d00be
			public const int notification_template_part_time = 2131558590;
			
			// aapt resource value: 0x7f0d00bf
			public const int player_notification_layout = 2131558591;
			
			// aapt resource value: 0x7f0d00c0
			public const int select_dialog_item_material = 2131558592;
			
			// aapt resource value: 0x7f0d00c1
			public const int select_dialog_multichoice_material = 2131558593;
			
			// aapt resource value: 0x7f0d00c2
			public const int select_dialog_singlechoice_material = 2131558594;
			
			// aapt resource value: 0x7f0d00c3
			public const int StringPickerItem = 2131558595;
			
			// aapt resource value: 0x7f0d00c4
			public const int support_simple_spinner_dropdown_item = 2131558596;
			
			// aapt resource value: 0x7f0d00c5
			public const int TaskWebView = 2131558597;
			
			// aapt resource value: 0x7f0d00c6
			public const int test_action_chip = 2131558598;
			
			// aapt resource value: 0x7f0d00c7
			public const int test_chip_zero_corner_radius = 2131558599;
			
			// aapt resource value: 0x7f0d00c8
			public const int test_design_checkbox = 2131558600;
			
			// aapt resource value: 0x7f0d00c9
			public const int test_design_radiobutton = 2131558601;
			
			// aapt resource value: 0x7f0d00ca
			public const int test_reflow_chipgroup = 2131558602;
			
			// aapt resource value: 0x7f0d00cb
			public const int test_toolbar = 2131558603;
			
			// aapt resource value: 0x7f0d00cc
			public const int test_toolbar_custom_background = 2131558604;
			
			// aapt resource value: 0x7f0d00cd
			public const int test_toolbar_elevation = 2131558605;
			
			// aapt resource value: 0x7f0d00ce
			public const int test_toolbar_surface = 2131558606;
			
			// aapt resource value: 0x7f0d00cf
			public const int text_view_with_line_height_from_appearance = 2131558607;
			
			// aapt resource value: 0x7f0d00d0
			public const int text_view_with_line_height_from_layout = 2131558608;
			
			// aapt resource value: 0x7f0d00d1
			public const int text_view_with_line_height_from_style = 2131558609;
			
			// aapt resource value: 0x7f0d00d2
			public const int text_view_with_theme_line_height = 2131558610;
			
			// aapt resource value: 0x7f0d00d3
			public const int text_view_without_line_height = 2131558611;
			
			// aapt resource value: 0x7f0d00d4
			public const int view_channel = 2131558612;
			
			// aapt resource value: 0x7f0d00d5
			public const int ViewCydeRoCampusHolder = 2131558613;
			
			// aapt resource value: 0x7f0d00d6
			public const int CustomNotificationContentView = 2131558614;
			
			// aapt resource value: 0x7f0d00d7
			public const int ViewCheckinButton = 2131558615;
			
			// aapt resource value: 0x7f0d00d8
			public const int ChildDetailResourceItem = 2131558616;
			
			// aapt resource value: 0x7f0d00d9
			public const int CurrentSeriesAdapter = 2131558617;
			
			// aapt resource value: 0x7f0d00da
			public const int FamilyMemberItem = 2131558618;
			
			// aapt resource value: 0x7f0d00db
			public const int ViewFamilyMemberList = 2131558619;
			
			// aapt resource value: 0x7f0d00dc
			public const int GroupAssistantCoachListItem = 2131558620;
			
			// aapt resource value: 0x7f0d00dd
			public const int ViewGroupList = 2131558621;
			
			// aapt resource value: 0x7f0d00de
			public const int GroupMemberFamilyMemberListItem = 2131558622;
			
			// aapt resource value: 0x7f0d00df
			public const int GroupMemberListItem = 2131558623;
			
			// aapt resource value: 0x7f0d00e0
			public const int ViewHolderBaptismTime = 2131558624;
			
			// aapt resource value: 0x7f0d00e1
			public const int list_dialog_item = 2131558625;
			
			// aapt resource value: 0x7f0d00e2
			public const int LifeTrainingTopicItem = 2131558626;
			
			// aapt resource value: 0x7f0d00e3
			public const int LifeTrainingResourceBookItem = 2131558627;
			
			// aapt resource value: 0x7f0d00e4
			public const int LifeTrainingResourceLinkItem = 2131558628;
			
			// aapt resource value: 0x7f0d00e5
			public const int view_live_countdown = 2131558629;
			
			// aapt resource value: 0x7f0d00e6
			public const int PastSeriesAdapter = 2131558630;
			
			// aapt resource value: 0x7f0d00e7
			public const int view_next_steps_card = 2131558631;
			
			// aapt resource value: 0x7f0d00e8
			public const int view_next_steps_overlay = 2131558632;
			
			// aapt resource value: 0x7f0d00e9
			public const int ViewNextStepsWorshipCard = 2131558633;
			
			// aapt resource value: 0x7f0d00ea
			public const int NotesHeaderItem = 2131558634;
			
			// aapt resource value: 0x7f0d00eb
			public const int NotesListItem = 2131558635;
			
			// aapt resource value: 0x7f0d00ec
			public const int PastSeriesPagerAdapter = 2131558636;
			
			// aapt resource value: 0x7f0d00ed
			public const int feed_content = 2131558637;
			
			// aapt resource value: 0x7f0d00ee
			public const int NotificationLargeLayout = 2131558638;
			
			// aapt resource value: 0x7f0d00ef
			public const int home_promotion = 2131558639;
			
			// aapt resource value: 0x7f0d00f0
			public const int RemainingSeriesAdapter = 2131558640;
			
			// aapt resource value: 0x7f0d00f1
			public const int view_take_notes_banner = 2131558641;
			
			// aapt resource value: 0x7f0d00f2
			public const int view_toolbox_messages_item = 2131558642;
			
			// aapt resource value: 0x7f0d00f3
			public const int view_watch_live_banner = 2131558643;
			
			// aapt resource value: 0x7f0d00f4
			public const int activity_fragment_host = 2131558644;
			
			// aapt resource value: 0x7f0d00f5
			public const int ActivityChildNextSteps = 2131558645;
			
			// aapt resource value: 0x7f0d00f6
			public const int fragment_container = 2131558646;
			
			// aapt resource value: 0x7f0d00f7
			public const int home_family_member = 2131558647;
			
			// aapt resource value: 0x7f0d00f8
			public const int home_group = 2131558648;
			
			// aapt resource value: 0x7f0d00f9
			public const int myfamily_kid = 2131558649;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f0e0000
			public const int ad_menu = 2131623936;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class Raw {
			
			// aapt resource value: 0x7f100000
			public const int demo1 = 2131755008;
			
			// aapt resource value: 0x7f100001
			public const int demo2 = 2131755009;
			
			// aapt resource value: 0x7f100002
			public const int demo3 = 2131755010;
			
			// aapt resource value: 0x7f100003
			public const int demo4 = 2131755011;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public class Plurals {
			
			// aapt resource value: 0x7f0f0000
			public const int mtrl_badge_content_description = 2131689472;
			
			static Plurals() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Plurals() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f110000
			public const int abc_action_bar_home_description = 2131820544;
			
			// aapt resource value: 0x7f110001
			public const int abc_action_bar_up_description = 2131820545;
			
			// aapt resource value: 0x7f110002
			public const int abc_action_menu_overflow_description = 2131820546;
			
			// aapt resource value: 0x7f110003
			public const int abc_action_mode_done = 2131820547;
			
			// aapt resource value: 0x7f110004
			public const int abc_activity_chooser_view_see_all = 2131820548;
			
			// aapt resource value: 0x7f110005
			public const int abc_activitychooserview_choose_application = 2131820549;
			
			// aapt resource value: 0x7f110006
			public const int abc_capital_off = 2131820550;
			
			// aapt resource value: 0x7f110007
			public const int abc_capital_on = 2131820551;
			
			// aapt resource value: 0x7f110008
			public const int abc_menu_alt_shortcut_label = 2131820552;
			
			// aapt resource value: 0x7f110009
			public const int abc_menu_ctrl_shortcut_label = 2131820553;
			
			// aapt resource value: 0x7f11000a
			public const int abc_menu_delete_shortcut_label = 2131820554;
			
			// aapt resource value: 0x7f11000b
			public const int abc_menu_enter_shortcut_label = 2131820555;
			
			// aapt resource value: 0x7f11000c
			public const int abc_menu_function_shortcut_label = 2131820556;
			
			// aapt resource value: 0x7f11000d
			public const int abc_menu_meta_shortcut_label = 2131820557;
			
			// aapt resource value: 0x7f11000e
			public const int abc_menu_shift_shortcut_label = 2131820558;
			
			// aapt resource value: 0x7f11000f
			public const int abc_menu_space_shortcut_label = 2131820559;
			
			// aapt resource value: 0x7f110010
			public const int abc_menu_sym_shortcut_label = 2131820560;
			
			// aapt resource value: 0x7f110011
			public const int abc_prepend_shortcut_label = 2131820561;
			
			// aapt resource value: 0x7f110012
			public const int abc_search_hint = 2131820562;
			
			// aapt resource value: 0x7f110013
			public const int abc_searchview_description_clear = 2131820563;
			
			// aapt resource value: 0x7f110014
			public const int abc_searchview_description_query = 2131820564;
			
			// aapt resource value: 0x7f110015
			public const int abc_searchview_description_search = 2131820565;
			
			// aapt resource value: 0x7f110016
			public const int abc_searchview_description_submit = 2131820566;
			
			// aapt resource value: 0x7f110017
			public const int abc_searchview_description_voice = 2131820567;
			
			// aapt resource value: 0x7f110018
			public const int abc_shareactionprovider_share_with = 2131820568;
			
			// aapt resource value: 0x7f110019
			public const int abc_shareactionprovider_share_with_application = 2131820569;
			
			// aapt resource value: 0x7f11001a
			public const int abc_toolbar_collapse_description = 2131820570;
			
			// aapt resource value: 0x7f11001b
			public const int about = 2131820571;
			
			// aapt resource value: 0x7f11001c
			public const int about_file = 2131820572;
			
			// aapt resource value: 0x7f11001d
			public const int actionbar_title = 2131820573;
			
			// aapt resource value: 0x7f11001e
			public const int ad_prompt = 2131820574;
			
			// aapt resource value: 0x7f11001f
			public const int app_name = 2131820575;
			
			// aapt resource value: 0x7f110020
			public const int app_restarting = 2131820576;
			
			// aapt resource value: 0x7f110021
			public const int appbar_scrolling_view_behavior = 2131820577;
			
			// aapt resource value: 0x7f110022
			public const int artist = 2131820578;
			
			// aapt resource value: 0x7f110023
			public const int cydero_express = 2131820579;
			
			// aapt resource value: 0x7f110024
			public const int banner_ad_unit_id = 2131820580;
			
			// aapt resource value: 0x7f110025
			public const int battery_optimization_msg = 2131820581;
			
			// aapt resource value: 0x7f110026
			public const int battery_optimization_title = 2131820582;
			
			// aapt resource value: 0x7f110027
			public const int bottom_sheet_behavior = 2131820583;
			
			// aapt resource value: 0x7f110028
			public const int bottomsheet_action_expand_halfway = 2131820584;
			
			// aapt resource value: 0x7f110029
			public const int channels = 2131820585;
			
			// aapt resource value: 0x7f11002a
			public const int character_counter_content_description = 2131820586;
			
			// aapt resource value: 0x7f11002b
			public const int character_counter_overflowed_content_description = 2131820587;
			
			// aapt resource value: 0x7f11002c
			public const int character_counter_pattern = 2131820588;
			
			// aapt resource value: 0x7f11002d
			public const int chip_text = 2131820589;
			
			// aapt resource value: 0x7f11002e
			public const int clear_text_end_icon_content_description = 2131820590;
			
			// aapt resource value: 0x7f11002f
			public const int close_app = 2131820591;
			
			// aapt resource value: 0x7f110030
			public const int close_app_msg = 2131820592;
			
			// aapt resource value: 0x7f110031
			public const int common_google_play_services_enable_button = 2131820593;
			
			// aapt resource value: 0x7f110032
			public const int common_google_play_services_enable_text = 2131820594;
			
			// aapt resource value: 0x7f110033
			public const int common_google_play_services_enable_title = 2131820595;
			
			// aapt resource value: 0x7f110034
			public const int common_google_play_services_install_button = 2131820596;
			
			// aapt resource value: 0x7f110035
			public const int common_google_play_services_install_text = 2131820597;
			
			// aapt resource value: 0x7f110036
			public const int common_google_play_services_install_title = 2131820598;
			
			// aapt resource value: 0x7f110037
			public const int common_google_play_services_notification_channel_name = 2131820599;
			
			// aapt resource value: 0x7f110038
			public const int common_google_play_services_notification_ticker = 2131820600;
			
			// aapt resource value: 0x7f110039
			public const int common_google_play_services_unknown_issue = 2131820601;
			
			// aapt resource value: 0x7f11003a
			public const int common_google_play_services_unsupported_text = 2131820602;
			
			// aapt resource value: 0x7f11003b
			public const int common_google_play_services_update_button = 2131820603;
			
			// aapt resource value: 0x7f11003c
			public const int common_google_play_services_update_text = 2131820604;
			
			// aapt resource value: 0x7f11003d
			public const int common_google_play_services_update_title = 2131820605;
			
			// aapt resource value: 0x7f11003e
			public const int common_google_play_services_updating_text = 2131820606;
			
			// aapt resource value: 0x7f11003f
			public const int common_google_play_services_wear_update_text = 2131820607;
			
			// aapt resource value: 0x7f110040
			public const int common_open_on_phone = 2131820608;
			
			// aapt resource value: 0x7f110041
			public const int common_signin_button_text = 2131820609;
			
			// aapt resource value: 0x7f110042
			public const int common_signin_button_text_long = 2131820610;
			
			// aapt resource value: 0x7f110043
			public const int confirm = 2131820611;
			
			// aapt resource value: 0x7f110044
			public const int confirm_email = 2131820612;
			
			// aapt resource value: 0x7f110045
			public const int confirm_phone = 2131820613;
			
			// aapt resource value: 0x7f110046
			public const int debug_settings = 2131820614;
			
			// aapt resource value: 0x7f110047
			public const int default_web_client_id = 2131820615;
			
			// aapt resource value: 0x7f110048
			public const int email_body = 2131820616;
			
			// aapt resource value: 0x7f110049
			public const int email_send_email = 2131820617;
			
			// aapt resource value: 0x7f11004a
			public const int email_subject = 2131820618;
			
			// aapt resource value: 0x7f11004b
			public const int error_icon_content_description = 2131820619;
			
			// aapt resource value: 0x7f11004c
			public const int exiting_cydero = 2131820620;
			
			// aapt resource value: 0x7f11004d
			public const int exo_controls_fastforward_description = 2131820621;
			
			// aapt resource value: 0x7f11004e
			public const int exo_controls_fullscreen_description = 2131820622;
			
			// aapt resource value: 0x7f11004f
			public const int exo_controls_hide = 2131820623;
			
			// aapt resource value: 0x7f110050
			public const int exo_controls_next_description = 2131820624;
			
			// aapt resource value: 0x7f110051
			public const int exo_controls_pause_description = 2131820625;
			
			// aapt resource value: 0x7f110052
			public const int exo_controls_play_description = 2131820626;
			
			// aapt resource value: 0x7f110053
			public const int exo_controls_previous_description = 2131820627;
			
			// aapt resource value: 0x7f110054
			public const int exo_controls_repeat_all_description = 2131820628;
			
			// aapt resource value: 0x7f110055
			public const int exo_controls_repeat_off_description = 2131820629;
			
			// aapt resource value: 0x7f110056
			public const int exo_controls_repeat_one_description = 2131820630;
			
			// aapt resource value: 0x7f110057
			public const int exo_controls_rewind_description = 2131820631;
			
			// aapt resource value: 0x7f110058
			public const int exo_controls_show = 2131820632;
			
			// aapt resource value: 0x7f110059
			public const int exo_controls_shuffle_off_description = 2131820633;
			
			// aapt resource value: 0x7f11005a
			public const int exo_controls_shuffle_on_description = 2131820634;
			
			// aapt resource value: 0x7f11005b
			public const int exo_controls_stop_description = 2131820635;
			
			// aapt resource value: 0x7f11005c
			public const int exo_controls_vr_description = 2131820636;
			
			// aapt resource value: 0x7f11005d
			public const int exo_download_completed = 2131820637;
			
			// aapt resource value: 0x7f11005e
			public const int exo_download_description = 2131820638;
			
			// aapt resource value: 0x7f11005f
			public const int exo_download_downloading = 2131820639;
			
			// aapt resource value: 0x7f110060
			public const int exo_download_failed = 2131820640;
			
			// aapt resource value: 0x7f110061
			public const int exo_download_notification_channel_name = 2131820641;
			
			// aapt resource value: 0x7f110062
			public const int exo_download_removing = 2131820642;
			
			// aapt resource value: 0x7f110063
			public const int exo_item_list = 2131820643;
			
			// aapt resource value: 0x7f110064
			public const int exo_track_bitrate = 2131820644;
			
			// aapt resource value: 0x7f110065
			public const int exo_track_mono = 2131820645;
			
			// aapt resource value: 0x7f110066
			public const int exo_track_resolution = 2131820646;
			
			// aapt resource value: 0x7f110067
			public const int exo_track_role_alternate = 2131820647;
			
			// aapt resource value: 0x7f110068
			public const int exo_track_role_closed_captions = 2131820648;
			
			// aapt resource value: 0x7f110069
			public const int exo_track_role_commentary = 2131820649;
			
			// aapt resource value: 0x7f11006a
			public const int exo_track_role_supplementary = 2131820650;
			
			// aapt resource value: 0x7f11006b
			public const int exo_track_selection_auto = 2131820651;
			
			// aapt resource value: 0x7f11006c
			public const int exo_track_selection_none = 2131820652;
			
			// aapt resource value: 0x7f11006d
			public const int exo_track_selection_title_audio = 2131820653;
			
			// aapt resource value: 0x7f11006e
			public const int exo_track_selection_title_text = 2131820654;
			
			// aapt resource value: 0x7f11006f
			public const int exo_track_selection_title_video = 2131820655;
			
			// aapt resource value: 0x7f110070
			public const int exo_track_stereo = 2131820656;
			
			// aapt resource value: 0x7f110071
			public const int exo_track_surround = 2131820657;
			
			// aapt resource value: 0x7f110072
			public const int exo_track_surround_5_point_1 = 2131820658;
			
			// aapt resource value: 0x7f110073
			public const int exo_track_surround_7_point_1 = 2131820659;
			
			// aapt resource value: 0x7f110074
			public const int exo_track_unknown = 2131820660;
			
			// aapt resource value: 0x7f110075
			public const int exposed_dropdown_menu_content_description = 2131820661;
			
			// aapt resource value: 0x7f110076
			public const int express_mode = 2131820662;
			
			// aapt resource value: 0x7f110077
			public const int fab_transformation_scrim_behavior = 2131820663;
			
			// aapt resource value: 0x7f110078
			public const int fab_transformation_sheet_behavior = 2131820664;
			
			// aapt resource value: 0x7f110079
			public const int fcm_fallback_notification_channel_label = 2131820665;
			
			// aapt resource value: 0x7f11007a
			public const int feedback = 2131820666;
			
			// aapt resource value: 0x7f11007b
			public const int feedback_file = 2131820667;
			
			// aapt resource value: 0x7f11007c
			public const int fetching_audio = 2131820668;
			
			// aapt resource value: 0x7f11007d
			public const int filter_title_view_cydero = 2131820669;
			
			// aapt resource value: 0x7f11007e
			public const int firebase_database_url = 2131820670;
			
			// aapt resource value: 0x7f11007f
			public const int gcm_defaultSenderId = 2131820671;
			
			// aapt resource value: 0x7f110080
			public const int google_api_key = 2131820672;
			
			// aapt resource value: 0x7f110081
			public const int google_app_id = 2131820673;
			
			// aapt resource value: 0x7f110082
			public const int google_crash_reporting_api_key = 2131820674;
			
			// aapt resource value: 0x7f110083
			public const int google_storage_bucket = 2131820675;
			
			// aapt resource value: 0x7f110084
			public const int help = 2131820676;
			
			// aapt resource value: 0x7f110085
			public const int help_file = 2131820677;
			
			// aapt resource value: 0x7f110086
			public const int hide_bottom_view_on_scroll_behavior = 2131820678;
			
			// aapt resource value: 0x7f110087
			public const int hint_percent = 2131820679;
			
			// aapt resource value: 0x7f110088
			public const int icon_content_description = 2131820680;
			
			// aapt resource value: 0x7f110089
			public const int install_pdf_viewer = 2131820681;
			
			// aapt resource value: 0x7f11008a
			public const int item_view_role_description = 2131820682;
			
			// aapt resource value: 0x7f11008b
			public const int listening_mode_set = 2131820683;
			
			// aapt resource value: 0x7f11008c
			public const int material_clock_display_divider = 2131820684;
			
			// aapt resource value: 0x7f11008d
			public const int material_clock_toggle_content_description = 2131820685;
			
			// aapt resource value: 0x7f11008e
			public const int material_hour_selection = 2131820686;
			
			// aapt resource value: 0x7f11008f
			public const int material_hour_suffix = 2131820687;
			
			// aapt resource value: 0x7f110090
			public const int material_minute_selection = 2131820688;
			
			// aapt resource value: 0x7f110091
			public const int material_minute_suffix = 2131820689;
			
			// aapt resource value: 0x7f110092
			public const int material_slider_range_end = 2131820690;
			
			// aapt resource value: 0x7f110093
			public const int material_slider_range_start = 2131820691;
			
			// aapt resource value: 0x7f110094
			public const int material_timepicker_am = 2131820692;
			
			// aapt resource value: 0x7f110095
			public const int material_timepicker_clock_mode_description = 2131820693;
			
			// aapt resource value: 0x7f110096
			public const int material_timepicker_hour = 2131820694;
			
			// aapt resource value: 0x7f110097
			public const int material_timepicker_minute = 2131820695;
			
			// aapt resource value: 0x7f110098
			public const int material_timepicker_pm = 2131820696;
			
			// aapt resource value: 0x7f110099
			public const int material_timepicker_select_time = 2131820697;
			
			// aapt resource value: 0x7f11009a
			public const int material_timepicker_text_input_mode_description = 2131820698;
			
			// aapt resource value: 0x7f11009b
			public const int mbps = 2131820699;
			
			// aapt resource value: 0x7f11009c
			public const int menu_call = 2131820700;
			
			// aapt resource value: 0x7f11009d
			public const int menu_email = 2131820701;
			
			// aapt resource value: 0x7f11009e
			public const int menu_web = 2131820702;
			
			// aapt resource value: 0x7f11009f
			public const int minutes = 2131820703;
			
			// aapt resource value: 0x7f1100a0
			public const int mr_button_content_description = 2131820704;
			
			// aapt resource value: 0x7f1100a1
			public const int mr_cast_button_connected = 2131820705;
			
			// aapt resource value: 0x7f1100a2
			public const int mr_cast_button_connecting = 2131820706;
			
			// aapt resource value: 0x7f1100a3
			public const int mr_cast_button_disconnected = 2131820707;
			
			// aapt resource value: 0x7f1100a4
			public const int mr_cast_dialog_title_view_placeholder = 2131820708;
			
			// aapt resource value: 0x7f1100a5
			public const int mr_chooser_searching = 2131820709;
			
			// aapt resource value: 0x7f1100a6
			public const int mr_chooser_title = 2131820710;
			
			// aapt resource value: 0x7f1100a7
			public const int mr_controller_album_art = 2131820711;
			
			// aapt resource value: 0x7f1100a8
			public const int mr_controller_casting_screen = 2131820712;
			
			// aapt resource value: 0x7f1100a9
			public const int mr_controller_close_description = 2131820713;
			
			// aapt resource value: 0x7f1100aa
			public const int mr_controller_collapse_group = 2131820714;
			
			// aapt resource value: 0x7f1100ab
			public const int mr_controller_disconnect = 2131820715;
			
			// aapt resource value: 0x7f1100ac
			public const int mr_controller_expand_group = 2131820716;
			
			// aapt resource value: 0x7f1100ad
			public const int mr_controller_no_info_available = 2131820717;
			
			// aapt resource value: 0x7f1100ae
			public const int mr_controller_no_media_selected = 2131820718;
			
			// aapt resource value: 0x7f1100af
			public const int mr_controller_pause = 2131820719;
			
			// aapt resource value: 0x7f1100b0
			public const int mr_controller_play = 2131820720;
			
			// aapt resource value: 0x7f1100b1
			public const int mr_controller_stop = 2131820721;
			
			// aapt resource value: 0x7f1100b2
			public const int mr_controller_stop_casting = 2131820722;
			
			// aapt resource value: 0x7f1100b3
			public const int mr_controller_volume_slider = 2131820723;
			
			// aapt resource value: 0x7f1100b4
			public const int mr_dialog_default_group_name = 2131820724;
			
			// aapt resource value: 0x7f1100b5
			public const int mr_dialog_groupable_header = 2131820725;
			
			// aapt resource value: 0x7f1100b6
			public const int mr_dialog_transferable_header = 2131820726;
			
			// aapt resource value: 0x7f1100b7
			public const int mr_system_route_name = 2131820727;
			
			// aapt resource value: 0x7f1100b8
			public const int mr_user_route_category_name = 2131820728;
			
			// aapt resource value: 0x7f1100b9
			public const int mtrl_badge_numberless_content_description = 2131820729;
			
			// aapt resource value: 0x7f1100ba
			public const int mtrl_chip_close_icon_content_description = 2131820730;
			
			// aapt resource value: 0x7f1100bb
			public const int mtrl_exceed_max_badge_number_content_description = 2131820731;
			
			// aapt resource value: 0x7f1100bc
			public const int mtrl_exceed_max_badge_number_suffix = 2131820732;
			
			// aapt resource value: 0x7f1100bd
			public const int mtrl_picker_a11y_next_month = 2131820733;
			
			// aapt resource value: 0x7f1100be
			public const int mtrl_picker_a11y_prev_month = 2131820734;
			
			// aapt resource value: 0x7f1100bf
			public const int mtrl_picker_announce_current_selection = 2131820735;
			
			// aapt resource value: 0x7f1100c0
			public const int mtrl_picker_cancel = 2131820736;
			
			// aapt resource value: 0x7f1100c1
			public const int mtrl_picker_confirm = 2131820737;
			
			// aapt resource value: 0x7f1100c2
			public const int mtrl_picker_date_header_selected = 2131820738;
			
			// aapt resource value: 0x7f1100c3
			public const int mtrl_picker_date_header_title = 2131820739;
			
			// aapt resource value: 0x7f1100c4
			public const int mtrl_picker_date_header_unselected = 2131820740;
			
			// aapt resource value: 0x7f1100c5
			public const int mtrl_picker_day_of_week_column_header = 2131820741;
			
			// aapt resource value: 0x7f1100c6
			public const int mtrl_picker_invalid_format = 2131820742;
			
			// aapt resource value: 0x7f1100c7
			public const int mtrl_picker_invalid_format_example = 2131820743;
			
			// aapt resource value: 0x7f1100c8
			public const int mtrl_picker_invalid_format_use = 2131820744;
			
			// aapt resource value: 0x7f1100c9
			public const int mtrl_picker_invalid_range = 2131820745;
			
			// aapt resource value: 0x7f1100ca
			public const int mtrl_picker_navigate_to_year_description = 2131820746;
			
			// aapt resource value: 0x7f1100cb
			public const int mtrl_picker_out_of_range = 2131820747;
			
			// aapt resource value: 0x7f1100cc
			public const int mtrl_picker_range_header_only_end_selected = 2131820748;
			
			// aapt resource value: 0x7f1100cd
			public const int mtrl_picker_range_header_only_start_selected = 2131820749;
			
			// aapt resource value: 0x7f1100ce
			public const int mtrl_picker_range_header_selected = 2131820750;
			
			// aapt resource value: 0x7f1100cf
			public const int mtrl_picker_range_header_title = 2131820751;
			
			// aapt resource value: 0x7f1100d0
			public const int mtrl_picker_range_header_unselected = 2131820752;
			
			// aapt resource value: 0x7f1100d1
			public const int mtrl_picker_save = 2131820753;
			
			// aapt resource value: 0x7f1100d2
			public const int mtrl_picker_text_input_date_hint = 2131820754;
			
			// aapt resource value: 0x7f1100d3
			public const int mtrl_picker_text_input_date_range_end_hint = 2131820755;
			
			// aapt resource value: 0x7f1100d4
			public const int mtrl_picker_text_input_date_range_start_hint = 2131820756;
			
			// aapt resource value: 0x7f1100d5
			public const int mtrl_picker_text_input_day_abbr = 2131820757;
			
			// aapt resource value: 0x7f1100d6
			public const int mtrl_picker_text_input_month_abbr = 2131820758;
			
			// aapt resource value: 0x7f1100d7
			public const int mtrl_picker_text_input_year_abbr = 2131820759;
			
			// aapt resource value: 0x7f1100d8
			public const int mtrl_picker_toggle_to_calendar_input_mode = 2131820760;
			
			// aapt resource value: 0x7f1100d9
			public const int mtrl_picker_toggle_to_day_selection = 2131820761;
			
			// aapt resource value: 0x7f1100da
			public const int mtrl_picker_toggle_to_text_input_mode = 2131820762;
			
			// aapt resource value: 0x7f1100db
			public const int mtrl_picker_toggle_to_year_selection = 2131820763;
			
			// aapt resource value: 0x7f1100dc
			public const int next = 2131820764;
			
			// aapt resource value: 0x7f1100dd
			public const int no = 2131820765;
			
			// aapt resource value: 0x7f1100de
			public const int no_connection_msg = 2131820766;
			
			// aapt resource value: 0x7f1100df
			public const int no_email_client = 2131820767;
			
			// aapt resource value: 0x7f1100e0
			public const int no_telephone_svc = 2131820768;
			
			// aapt resource value: 0x7f1100e1
			public const int notify_channel = 2131820769;
			
			// aapt resource value: 0x7f1100e2
			public const int opensl_es = 2131820770;
			
			// aapt resource value: 0x7f1100e3
			public const int password_toggle_content_description = 2131820771;
			
			// aapt resource value: 0x7f1100e4
			public const int path_password_eye = 2131820772;
			
			// aapt resource value: 0x7f1100e5
			public const int path_password_eye_mask_strike_through = 2131820773;
			
			// aapt resource value: 0x7f1100e6
			public const int path_password_eye_mask_visible = 2131820774;
			
			// aapt resource value: 0x7f1100e7
			public const int path_password_strike_through = 2131820775;
			
			// aapt resource value: 0x7f1100e8
			public const int pause = 2131820776;
			
			// aapt resource value: 0x7f1100e9
			public const int play = 2131820777;
			
			// aapt resource value: 0x7f1100ea
			public const int pref_audio_settings = 2131820778;
			
			// aapt resource value: 0x7f1100eb
			public const int pref_buffer_default = 2131820779;
			
			// aapt resource value: 0x7f1100ec
			public const int pref_key_dbg_container = 2131820780;
			
			// aapt resource value: 0x7f1100ed
			public const int pref_key_dbgwifi_enabled = 2131820781;
			
			// aapt resource value: 0x7f1100ee
			public const int pref_key_samsung_settings = 2131820782;
			
			// aapt resource value: 0x7f1100ef
			public const int pref_key_set_buffer = 2131820783;
			
			// aapt resource value: 0x7f1100f0
			public const int pref_key_set_buffer_msg = 2131820784;
			
			// aapt resource value: 0x7f1100f1
			public const int pref_key_wifi_level = 2131820785;
			
			// aapt resource value: 0x7f1100f2
			public const int pref_key_wifi_speed = 2131820786;
			
			// aapt resource value: 0x7f1100f3
			public const int pref_latency_key = 2131820787;
			
			// aapt resource value: 0x7f1100f4
			public const int pref_summary_dbgwifi = 2131820788;
			
			// aapt resource value: 0x7f1100f5
			public const int pref_title_dbgwifi = 2131820789;
			
			// aapt resource value: 0x7f1100f6
			public const int previous = 2131820790;
			
			// aapt resource value: 0x7f1100f7
			public const int project_id = 2131820791;
			
			// aapt resource value: 0x7f1100f8
			public const int restart_app = 2131820792;
			
			// aapt resource value: 0x7f1100f9
			public const int restart_app_prompt = 2131820793;
			
			// aapt resource value: 0x7f1100fa
			public const int search_menu_title = 2131820794;
			
			// aapt resource value: 0x7f1100fb
			public const int seconds = 2131820795;
			
			// aapt resource value: 0x7f1100fc
			public const int set_wifi_level = 2131820796;
			
			// aapt resource value: 0x7f1100fd
			public const int set_wifi_speed = 2131820797;
			
			// aapt resource value: 0x7f1100fe
			public const int settings = 2131820798;
			
			// aapt resource value: 0x7f1100ff
			public const int skip_ad = 2131820799;
			
			// aapt resource value: 0x7f110100
			public const int skip_ad_after = 2131820800;
			
			// aapt resource value: 0x7f110101
			public const int sponsored = 2131820801;
			
			// aapt resource value: 0x7f110102
			public const int spotty_wifi_msg = 2131820802;
			
			// aapt resource value: 0x7f110103
			public const int status_badwifi = 2131820803;
			
			// aapt resource value: 0x7f110104
			public const int status_bar_notification_info_overflow = 2131820804;
			
			// aapt resource value: 0x7f110105
			public const int status_nowifi = 2131820805;
			
			// aapt resource value: 0x7f110106
			public const int status_wifioff = 2131820806;
			
			// aapt resource value: 0x7f110107
			public const int telephone = 2131820807;
			
			// aapt resource value: 0x7f110108
			public const int tv = 2131820808;
			
			// aapt resource value: 0x7f110109
			public const int view_pdf = 2131820809;
			
			// aapt resource value: 0x7f11010a
			public const int web_site = 2131820810;
			
			// aapt resource value: 0x7f11010b
			public const int yes = 2131820811;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}

        
        public partial class Style {
			// aapt resource value: 0x7f120000
			public const int AlertDialogCustom = 2131886080;
			
                static Style() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
                }
            
            private Style() {
            }
        }
    }
}
#pragma warning restore 1591
