using UnityEngine;

/// <summary>
/// Resolves flag sprites by name from Resources, either from an enum member or from a stored code
/// string.
/// </summary>
public static class CountriesFlags
{

    //Flag sprites are fetched from the Resources folder, each file named after its CountriesNames value.
    //Pass The String as parameter and get the sprite image

    /*
        India  	        IN
        USA   	        US
        Canada   	    CA
        UAE   	        AE
        SaudiArabia   	SA
        Qatar   	    QA
        Afghanistan   	AF
        Pakistan   	    PK
        Nepal   	    NP
        SriLanka   	    LK
        Andorra   	    AD
        AntiguaandBarbuda	AG
        Anguilla   	AI
        Albania   	AL
        Armenia   	AM
        Angola   	AO
        Antarctica   	AQ
        Argentina   	AR
        AmericanSamoa   AS
        Austria   	AT
        Australia   	AU
        Aruba   	AW
        AlandIslands   	AX
        Azerbaijan   	AZ
        BosniaandHerzegovina   	BA
        Barbados   	BB
        Bangladesh   	BD
        Belgium   	BE
        BurkinaFaso   	BF
        Bulgaria   	BG
        Bahrain   	BH
        Burundi   	BI
        Benin   	BJ
        SaintBarthélemy   	BL
        Bermuda   	BM
        Brunei   	BN
        Bolivia   	BO
        CaribbeanNetherlands   	BQ
        Brazil   	BR
        Bahamas   	BS
        Bhutan   	BT
        BouvetIsland   	BV
        Botswana   	BW
        Belarus   	BY
        Belize   	BZ
        CocosIslands   	CC
        DRCongo   	CD
        CentralAfricanRepublic   	CF
        RepublicoftheCongo   	CG
        Switzerland   	CH
        IvoryCoast   	CI
        CookIslands   	CK
        Chile   	CL
        Cameroon   	CM
        China   	CN
        Colombia   	CO
        CostaRica   	CR
        Cuba   	CU
        CapeVerde   	CV
        Curaçao   	CW
        ChristmasIsland   	CX
        Cyprus   	CY
        CzechRepublic   	CZ
        Germany   	DE
        Djibouti   	DJ
        Denmark   	DK
        Dominica   	DM
        DominicanRepublic   	DO
        Algeria   	DZ
        Ecuador   	EC
        Estonia   	EE
        Egypt   	EG
        WesternSahara   	EH
        Eritrea   	ER
        Spain   	ES
        Ethiopia   	ET
        Finland   	FI
        Fiji   	FJ
        FalklandIslands   	FK
        Micronesia   	FM
        FaroeIslands   	FO
        France   	FR
        Gabon   	GA
        UK   	GB
        Grenada   	GD
        Georgia   	GE
        FrenchGuiana   	GF
        Guernsey   	GG
        Ghana   	GH
        Gibraltar   	GI
        Greenland   	GL
        TheGambia   	GM
        Guinea   	GN
        Guadeloupe   	GP
        EquatorialGuinea   	GQ
        Greece   	GR
        SouthGeorgiaandtheSouthSandwichIslands   	GS
        Guatemala   	GT
        Guam   	GU
        GuineaBissau   	GW
        Guyana   	GY
        HongKong   	HK
        HeardIslandandMcDonaldIslands   	HM
        Honduras   	HN
        Croatia   	HR
        Haiti   	HT
        Hungary   	HU
        Indonesia   	ID
        Ireland   	IE
        Israel   	IL
        IsleofMan   	IM
        BritishIndianOceanTerritory   	IO
        Iraq   	IQ
        Iran   	IR
        Iceland   	IS
        Italy   	IT
        Jersey   	JE
        Jamaica   	JM
        Jordan   	JO
        Japan   	JP
        Kenya   	KE
        Kyrgyzstan   	KG
        Cambodia   	KH
        Kiribati   	KI
        Comoros   	KM
        SaintKittsandNevis   	KN
        NorthKorea   	KP
        SouthKorea   	KR
        Kuwait   	KW
        CaymanIslands   	KY
        Kazakhstan   	KZ
        Laos   	LA
        Lebanon   	LB
        SaintLucia   	LC
        Liechtenstein   	LI
        Liberia   	LR
        Lesotho   	LS
        Lithuania   	LT
        Luxembourg   	LU
        Latvia   	LV
        Libya   	LY
        Morocco   	MA
        Monaco   	MC
        Moldova   	MD
        Montenegro   	ME
        SaintMartin   	MF
        Madagascar   	MG
        MarshallIslands   	MH
        Macedonia   	MK
        Mali   	ML
        Myanmar   	MM
        Mongolia   	MN
        Macau   	MO
        NorthernMarianaIslands   	MP
        Martinique   	MQ
        Mauritania   	MR
        Montserrat   	MS
        Malta   	MT
        Mauritius   	MU
        Maldives   	MV
        Malawi   	MW
        Mexico   	MX
        Malaysia   	MY
        Mozambique   	MZ
        Namibia   	NA
        NewCaledonia   	NC
        Niger   	NE
        NorfolkIsland   	NF
        Nigeria   	NG
        Nicaragua   	NI
        Netherlands   	NL
        Norway   	NO
        Nauru   	NR
        Niue   	NU
        NewZealand   	NZ
        Oman   	OM
        Panama   	PA
        Peru   	PE
        FrenchPolynesia   	PF
        PapuaNewGuinea   	PG
        Philippines   	PH
        Poland   	PL
        SaintPierreandMiquelon   	PM
        PitcairnIslands   	PN
        PuertoRico   	PR
        Palestine   	PS
        Portugal   	PT
        Palau   	PW
        Paraguay   	PY
        Réunion   	RE
        Romania   	RO
        Serbia   	RS
        Russia   	RU
        Rwanda   	RW
        SolomonIslands   	SB
        Seychelles   	SC
        Sudan   	SD
        Sweden   	SE
        Singapore   	SG
        SaintHelena   	SH
        Slovenia   	SI
        SvalbardandJanMayen   	SJ
        Slovakia   	SK
        SierraLeone   	SL
        SanMarino   	SM
        Senegal   	SN
        Somalia   	SO
        Suriname   	SR
        SouthSudan   	SS
        SaoTomeandPrincipe   	ST
        ElSalvador   	SV
        SintMaarten   	SX
        Syria   	SY
        Swaziland   	SZ
        TurksandCaicosIslands   	TC
        Chad   	TD
        FrenchSouthernandAntarcticLands   	TF
        Togo   	TG
        Thailand   	TH
        Tajikistan   	TJ
        Tokelau   	TK
        TimorLeste   	TL
        Turkmenistan   	TM
        Tunisia   	TN
        Tonga   	TO
        Turkey   	TR
        TrinidadandTobago   	TT
        Tuvalu   	TV
        Taiwan   	TW
        Tanzania   	TZ
        Ukraine   	UA
        Uganda   	UG
        USOutlyingIslands   	UM
        Uruguay   	UY
        Uzbekistan   	UZ
        VaticanCity   	VA
        SaintVincentandtheGrenadines   	VC
        Venezuela   	VE
        BritishVirginIslands   	VG
        USVirginIslands   	VI
        Vietnam   	VN
        Vanuatu   	VU
        WallisandFutuna   	WF
        Samoa   	WS
        Yemen   	YE
        Mayotte   	YT
        SouthAfrica   	ZA
        Zambia   	ZM
        Zimbabwe   	ZW
         */

    public enum CountriesNames
    {
        /// <summary>
        /// SelectCountry is the placeholder for "no choice yet" and is always dropdown index 0.
        /// Values run without gaps from 0 to 249 and double as dropdown indexes. Inserting or
        /// renumbering a member changes which country an index points to. Renaming a member changes
        /// which sprite file it loads.
        /// </summary>
        SelectCountry = 0,
        /// <summary>
        /// These ten come first by value, so they head the dropdown ahead of the otherwise
        /// alphabetical list.
        /// </summary>
        India = 1,
        USA = 2,
        Canada = 3,
        UAE = 4,
        SaudiArabia = 5,
        Qatar = 6,
        Afghanistan = 7,
        Pakistan = 8,
        Nepal = 9,
        SriLanka = 10,
        Andorra = 11,
        /// <summary>
        /// Two-letter members use the code from the table above as their name, so their sprite file
        /// carries that code. For example, AG loads the sprite "AG".
        /// </summary>
        AG=12,
        Anguilla = 13,
        Albania = 14,
        Armenia = 15,
        Angola = 16,
        Antarctica = 17,
        Argentina = 18,
        AS=19,
        Austria = 20,
        Australia = 21,
        AW=22,
        AX=23,
        AZ=24,
        BA=25,
        Barbados = 26,
        Bangladesh = 27,
        Belgium = 28,
        BF=29,
        BG=30,
        Bahrain = 31,
        BI=32,
        BJ=33,
        BL=34,
        Bermuda = 35,
        BN=36,
        BO=37,
        BQ=38,
        Brazil = 39,
        BS=40,
        Bhutan = 41,
        BV=42,
        BW=43,
        BY=44,
        BZ=45,
        CC=46,
        CD=47,
        CentralAfricanRepublic = 48,
        CG=49,
        Switzerland = 50,
        CI=51,
        CK=52,
        Chile = 53,
        CM=54,
        China = 55,
        CO=56,
        CR=57,
        Cuba = 58,
        CV=59,
        CW=60,
        CX=61,
        Cyprus = 62,
        CZ=63,
        Germany = 64,
        DJ=65,
        Denmark = 66,
        DM=67,
        DO=68,
        DZ=69,
        EC=70,
        EE=71,
        Egypt = 72,
        EH=73,
        ER=74,
        Spain = 75,
        ET=76,
        FI=77,
        FJ=78,
        FK=79,
        FM=80,
        FO=81,
        France = 82,
        GA=83,
        /// <summary>
        /// Unlike the table's UK/GB row, this member loads a sprite named "UnitedKingdom", and that
        /// name is what gets stored as CountryCode.
        /// </summary>
        UnitedKingdom = 84,
        GD=85,
        GE=86,
        GF=87,
        GG=88,
        GH=89,
        GI=90,
        GL=91,
        GM=92,
        GN=93,
        GP=94,
        GQ=95,
        GR=96,
        GS=97,
        GT=98,
        GU=99,
        GW=100,
        GY=101,
        HongKong = 102,
        HM=103,
        HN=104,
        HR=105,
        HT=106,
        HU=107,
        Indonesia=108,
        Ireland = 109,
        Israel = 110,
        IM=111,
        IO=112,
        Iraq = 113,
        IR=114,
        Iceland = 115,
        Italy=116,
        JE=117,
        JM=118,
        JO=119,
        Japan = 120,
        KE=121,
        KG=122,
        KH=123,
        KI=124,
        KM=125,
        KN=126,
        KP=127,
        KR=128,
        Kuwait = 129,
        KY=130,
        Kazakhstan=131,
        LA=132,
        LB=133,
        LC=134,
        LI=135,
        LR=136,
        LS=137,
        LT=138,
        LU=139,
        LV=140,
        LY=141,
        MA=142,
        MC=143,
        MD=144,
        ME=145,
        MF=146,
        MG=147,
        MH=148,
        MK=149,
        ML=150,
        MM=151,
        MN=152,
        MO=153,
        MP=154,
        MQ=155,
        MR=156,
        MS=157,
        MT=158,
        MU=159,
        MV=160,
        MW=161,
        MX=162,
        Malaysia = 163,
        MZ=164,
        NA=165,
        NC=166,
        NE=167,
        NF=168,
        Nigeria=169,
        NI=170,
        NL=171,
        Norway = 172,
        NR=173,
        NU=174,
        NewZealand = 175,
        Oman = 176,
        Panama = 177,
        Peru = 178,
        PF=179,
        PG=180,
        Philippines = 181,
        PL=182,
        PM=183,
        PN=184,
        PR=185,
        PS=186,
        PT=187,
        PW=188,
        PY=189,
        RE=190,
        RO=191,
        RS=192,
        RU=193,
        RW=194,
        SB=195,
        SC=196,
        SD=197,
        SE=198,
        Singapore=199,
        SH=200,
        SI=201,
        SJ=202,
        SK=203,
        SL=204,
        SM=205,
        SN=206,
        SO=207,
        SR=208,
        SS=209,
        ST=210,
        SV=211,
        SX=212,
        SY=213,
        Swaziland=214,
        TC=215,
        TD=216,
        TF=217,
        TG=218,
        Thailand = 219,
        TJ=220,
        TK=221,
        TL=222,
        TM=223,
        TN=224,
        TO=225,
        Turkey = 226,
        TT=227,
        TV=228,
        Taiwan=229,
        TZ=230,
        Ukraine=231,
        Uganda=232,
        UM=233,
        UY=234,
        UZ=235,
        VA=236,
        VC=237,
        Venezuela=238,
        VG=239,
        VI=240,
        VN=241,
        VU=242,
        WF=243,
        WS=244,
        Yemen = 245,
        YT=246,
        SouthAfrica = 247,
        Zambia = 248,
        /// <summary>
        /// Last value, so the dropdown holds 250 options. New members go after 249 to keep existing
        /// indexes and stored choices pointing at the same countries.
        /// </summary>
        Zimbabwe = 249
    }

    //Pass The String as parameter and get the sprite image
    public static Sprite LoadFlag(string CountryShortCode)
    {
        // Returns null when no sprite in Resources has this name. Stored CountryCode values mix
        // full names like "India" with codes like "AG", since each is just a sprite name.
        return Resources.Load<Sprite>(CountryShortCode);
    }

    //Pass The country name as parameter and get the sprite image
    public static Sprite LoadFlag(CountriesNames name)
    {
        // ToString gives the member name, e.g. India gives "India". A value with no member gives
        // its digits, e.g. (CountriesNames)300 gives "300", and no flag by that name is loaded.
        return Resources.Load<Sprite>(name.ToString());
    }


}
