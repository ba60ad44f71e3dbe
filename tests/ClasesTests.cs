/*
 * Checks GameItemLoader paging, AddonManager.ShowAddon and a StringCompressor round trip. Cargador
 * builds a loader over N generated games whose even numbers have PC set, and Titulos joins the
 * loaded titles so that one assertion checks both order and content. The test that captures
 * Console.Out restores it in finally, and the assembly turns off parallel test runs so that no
 * other test writes to the swapped console meanwhile.
 */
using Android.Content;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using XboxGamePassAndroidApp.Clases;
using Xunit;

namespace XboxGamePassAndroidApp.Tests
{
    public class ClasesTests
    {
        static GameItemLoader Cargador(int juegos)
        {
            GameItemLoader cargador = new GameItemLoader(new Context());
            cargador.Data = Enumerable.Range(1, juegos).Select(i => new GameDTO { Title = "Juego " + i, PC = i % 2 == 0 }).ToList();
            return cargador;
        }

        static string Titulos(GameItemLoader cargador)
        {
            return string.Join(",", cargador.MySimpleItems.Select(j => j.Title));
        }

        [Fact]
        public void PaginaHastaElFinalYRemoveYResetEmpiezanDeNuevo()
        {
            GameItemLoader cargador = Cargador(5);

            // Five games at two per page: the loaded count goes 2, 4, 5, CurrentPageValue follows
            // that count, and a fourth call adds nothing.
            cargador.LoadMoreItems(2, true);
            Assert.Equal("Juego 1,Juego 2", Titulos(cargador));
            Assert.Equal(2, cargador.CurrentPageValue);
            // The second game has PC set, since Cargador sets it for even numbers.
            Assert.True(cargador.MySimpleItems[1].PC);
            cargador.LoadMoreItems(2, true);
            cargador.LoadMoreItems(2, true);
            Assert.Equal("Juego 1,Juego 2,Juego 3,Juego 4,Juego 5", Titulos(cargador));
            Assert.Equal(5, cargador.CurrentPageValue);
            cargador.LoadMoreItems(2, true);
            Assert.Equal(5, cargador.MySimpleItems.Count);

            // Remove followed by Reset must start paging again from the first game.
            cargador.Remove();
            cargador.Reset();
            cargador.LoadMoreItems(2, true);
            Assert.Equal("Juego 1,Juego 2", Titulos(cargador));
        }

        [Fact]
        public void SinDatosNoAnyadeNada()
        {
            GameItemLoader cargador = Cargador(0);

            // With no data, a call adds nothing and CurrentPageValue stays 0.
            cargador.LoadMoreItems(2);
            Assert.Empty(cargador.MySimpleItems);
            Assert.Equal(0, cargador.CurrentPageValue);
        }

        [Fact]
        public void ConDisableAddonNuncaMuestraElIntersticial()
        {
            GameItemLoader cargador = Cargador(3);
            TextWriter consola = Console.Out;
            StringWriter salida = new StringWriter();
            Console.SetOut(salida);
            try
            {
                // Two hundred calls with true must write nothing at all to the console.
                for (int i = 0; i < 200; i++)
                {
                    cargador.LoadMoreItems(1, true);
                }
            }
            finally
            {
                Console.SetOut(consola);
            }
            Assert.Equal("", salida.ToString());
        }

        [Fact]
        public void ShowAddonSoloCuandoSaleElNumeroGanador()
        {
            Assert.True(AddonManager.ShowAddon(3, 3, 3));
            Assert.False(AddonManager.ShowAddon(1, 5, 6));
        }

        [Fact]
        public void StringCompressorDevuelveElTextoLargoEntero()
        {
            StringBuilder texto = new StringBuilder();
            for (int i = 0; i < 20000; i++)
            {
                // Non-ASCII characters and 20000 repetitions check that the round trip keeps every
                // character of a long text.
                texto.Append("Pokémon ñ ").Append(i);
            }

            Assert.Equal(texto.ToString(), StringCompressor.DecompressString(StringCompressor.CompressString(texto.ToString())));
        }
    }
}
