namespace CyleZa
{
	// resource ids of the layouts in Resources/layout, as aapt numbers them
	public partial class Resource
	{
		public partial class Id
		{
			public const int btnAanmelden = 2131034112;
			public const int btnAcademie = 2131034113;
			public const int btnDienstverlening = 2131034114;
			public const int btnNetwerkBijeenkomsten = 2131034115;
			public const int btnNieuws = 2131034116;
			public const int btnNieuwsbrief = 2131034117;
			public const int btnOnzeVestigingen = 2131034118;
			public const int btnOverApp = 2131034119;
			public const int btnOverEvsavan = 2131034120;
			public const int btnTwitter = 2131034121;
			public const int btnVerstuur = 2131034122;
			public const int btnVestigingen = 2131034123;
			public const int btnVraag = 2131034124;
			public const int btnWeb = 2131034125;
			public const int btnWoordenboek = 2131034126;
			public const int button1 = 2131034127;
			public const int button2 = 2131034128;
			public const int button3 = 2131034129;
			public const int etSearch = 2131034130;
			public const int feedtext = 2131034131;
			public const int fragmentContainer = 2131034132;
			public const int image = 2131034133;
			public const int imageView1 = 2131034134;
			public const int isKlant = 2131034135;
			public const int lblCreatedAt = 2131034136;
			public const int lblNaam = 2131034137;
			public const int lblName = 2131034138;
			public const int lblText = 2131034139;
			public const int lblTitle = 2131034140;
			public const int lblWoord = 2131034141;
			public const int listView = 2131034142;
			public const int listView1 = 2131034143;
			public const int photo = 2131034144;
			public const int radWerkgever = 2131034145;
			public const int radWerknemer = 2131034146;
			public const int textView1 = 2131034147;
			public const int textView2 = 2131034148;
			public const int txtAchternaam = 2131034149;
			public const int txtAdres = 2131034150;
			public const int txtAfdeling = 2131034151;
			public const int txtFunctie = 2131034152;
			public const int txtMail = 2131034153;
			public const int txtmail = 2131034154;
			public const int txtNaam = 2131034155;
			public const int txtOrganisatie = 2131034156;
			public const int txtPlaats = 2131034157;
			public const int txtTelefoon = 2131034158;
			public const int txtVoorletters = 2131034159;
			public const int txtVoornaam = 2131034160;
			public const int txtVraag = 2131034161;
			public const int txtWerkgever = 2131034162;
			public const int webView = 2131034163;
			public const int webView1 = 2131034164;
		}
		public partial class Layout
		{
			public const int AanmeldLayout = 2130903040;
			public const int Academie = 2130903041;
			public const int AdvocaatBioLayout = 2130903042;
			public const int AdvocaatDetailLayout = 2130903043;
			public const int AdvocatenLayout = 2130903044;
			public const int Dienstverlening = 2130903045;
			public const int ListViewRowAdvocaat = 2130903046;
			public const int ListViewRowNieuws = 2130903047;
			public const int ListViewRowTwitter = 2130903048;
			public const int ListViewRowVestiging = 2130903049;
			public const int Main = 2130903050;
			public const int NetwerkBijeenkomsten = 2130903051;
			public const int NieuwsDetailLayout = 2130903052;
			public const int NieuwsLayout = 2130903053;
			public const int OnzeVestigingenLayout = 2130903054;
			public const int OverApp = 2130903055;
			public const int OverEvsavan = 2130903056;
			public const int TwitterLayout = 2130903057;
			public const int VestigingenLayout = 2130903058;
			public const int VraagLayout = 2130903059;
			public const int web = 2130903060;
			public const int WoordDetailLayout = 2130903061;
			public const int WoordenboekListItem = 2130903062;
			public const int WoordenboekOverview = 2130903063;
		}
	}
}
