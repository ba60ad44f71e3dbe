/*
 * Numbers each game list or filter the app can show, from all games through rating, feature and
 * title filters; values start at 1, so the default value 0 matches no named member.
 */
namespace XboxGamePassAndroidApp
{

    public enum Listados : int
    {
        Todos =1,
        PC=2,
        Consolas =3,
        SalenEnBreve=4,
        NoEstan=5,
        MasPopulares=6,
        PEGI3=7,
        PEGI7=8,
        PEGI12=9,
        PEGI16=10,
        PEGI18=11,
        Soporta4K=12,
        HDR=13,
        Multijugador=14,
        AnyadidosRecientemente=15,
        NotaSuspenso=16,
        NotaAceptable=17,
        NotaSobresaliente=18,
        XCloud = 19,
        XBoxPlayAnyWhere = 20,
        MejoradoParaXboxOneX=21,
        FilterByTitle=22,
        MejoradoParaSeriesXS = 23,
        EAPlay = 24,
        OnlySeriesXS=25
    }

}
