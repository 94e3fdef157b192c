/*
 * Declares the enums that name game phases, touch modes, menu screens, scoring categories, dice
 * sets, game variants and player kinds, plus a static helper class that reads and writes the
 * shared static state in AppScript. Option buttons step an enum value forward, wrap it to zero,
 * store it in either the saved options or the current match, and refresh the button's sprite and
 * localized label from keys built from the new index. Other helpers map colors, wrap NGUI text in
 * color tags, toggle buttons, spawn particle prefabs, and slide the button panel and console past
 * each other. The last group converts round numbers and categories into indexes into Categoria and
 * the HUD rows, with one table per game variant.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ClickScore compares AppScript.gameMode against SeleccionJugada to decide whether a score click
/// picks a category.
/// </summary>
public enum GameState
{
    Inicio,
    Sorteo,
    SorteoRoll,
    TirarDados,
    Roll,
    SeleccionJugada,
    Movimiento,
    CambioTurno,
    DecidirTurno,
    Pausa,
    Fin
}

public enum TouchState
{
    Roll,
    Select,
    Idle
}

public enum UIMode
{
    Main,
    Opciones,
    GameOptions,
    Video,
    Audio,
    About,
    Stats,
    Game,
    Pause,
    Help,
    Msg,
    Online
}

/// <summary>
/// Member order matters: CategoriaRonda, CategoriaTexto and DevolverCategoriaBoton treat these
/// ordinals as indexes, so inserting or reordering members shifts every mapping below.
/// </summary>
public enum Categoria
{
    Unos,
    Doses,
    Treses,
    Cuatros,
    Cincos,
    Seises,
    Pareja,
    DoblePareja,
    Trio,
    Poker,
    Full,
    EscaleraPeq,
    EscaleraGrande,
    Escalera,
    Chance,
    Yatzy,
    TriplePareja,
    EscaleraCompleta,
    Castle,
    Tower,
    MaxiYatzy
}

/// <summary>
/// ClickTipoDados gives indexes above 1 (Poker and Poquer) a padlock sprite while sets are locked,
/// and cycles through as many values as this enum has.
/// </summary>
public enum TipoDado
{
    Standar,
    Numerico,
    Poker,
    Poquer
}

/// <summary>
/// The member count sets the length of the cycle in ClickTipoJuego and ClickTipoJuegoOnline, and
/// each index forms the sprite and localization keys "TipoJuego0", "TipoJuego1" and so on.
/// </summary>
public enum TipoJuego
{
    Yatzy,
    Generala,
    MaxiYatzy
}

/// <summary>
/// ClickPlayer skips index 2 (Online) when cycling, so only Human, CPU and No can be picked there.
/// </summary>
public enum TipoPlayer
{
    Human,
    CPU,
    Online,
    No
}

public static class Utilidades
{
    /// <summary>
    /// isGameOption picks the target: true edits the saved option AppScript.opciones.tipoJuego,
    /// false edits the current match. The value is read before the try, so only the UI lookup and
    /// update are guarded.
    /// </summary>
    public static void ClickTipoJuego(GameObject boton, bool isGameOption)
    {
        int tipo = 0;

        if (isGameOption)
        {
            tipo = (int)AppScript.opciones.tipoJuego;
        }
        else
        {
            tipo = (int)AppScript.partida.TipoJuego;
        }

        try
        {
            UISprite s = (UISprite)boton.GetComponentInChildren(typeof(UISprite));
            UILabel t = (UILabel)boton.GetComponentInChildren(typeof(UILabel));

            ++tipo;
            int maxTipo = System.Enum.GetValues(typeof(TipoJuego)).Length;
            // Wraps once the index reaches the enum count: with three variants, MaxiYatzy (2)
            // becomes 3, 3 + 1 > 3 holds, and the cycle restarts at Yatzy (0).
            if (tipo + 1 > maxTipo)
            {
                tipo = 0;
            }

            // The new value is stored before the sprite and label are touched, so if either child
            // component is missing, the value still changes and the NullReferenceException lands
            // in the catch.
            if (isGameOption)
            {
                AppScript.opciones.tipoJuego = (TipoJuego)tipo;
            }
            else
            {
                AppScript.partida.TipoJuego = (TipoJuego)tipo;
            }

            s.spriteName = "TipoJuego" + tipo;
            t.text = Localization.Localize("TipoJuego" + tipo);
        }
        catch (System.Exception ex)
        {
            // Exceptions are not rethrown; only the message is kept in AppScript.Excepcion for
            // other code to read.
            AppScript.Excepcion = ex.Message;
        }
    }

    /// <summary>
    /// Same cycle as ClickTipoJuego but always edits the current match, never the saved options.
    /// </summary>
    public static void ClickTipoJuegoOnline(GameObject boton)
    {
        int tipo = (int)AppScript.partida.TipoJuego;

        try
        {
            UISprite s = (UISprite)boton.GetComponentInChildren(typeof(UISprite));
            UILabel t = (UILabel)boton.GetComponentInChildren(typeof(UILabel));

            ++tipo;
            int maxTipo = System.Enum.GetValues(typeof(TipoJuego)).Length;
            if (tipo + 1 > maxTipo)
            {
                tipo = 0;
            }

            AppScript.partida.TipoJuego = (TipoJuego)tipo;

            s.spriteName = "TipoJuego" + tipo;
            t.text = Localization.Localize("TipoJuego" + tipo);
        }
        catch (System.Exception ex)
        {
            AppScript.Excepcion = ex.Message;
        }
    }

    public static void ClickTipoDados(GameObject boton, bool isGameOption)
    {
        int tipo = 0;

        if (isGameOption)
        {
            tipo = (int)AppScript.opciones.tipoDado;
        }
        else
        {
            tipo = (int)AppScript.partida.TipoDado;
        }

        try
        {
            UISprite s = (UISprite)boton.GetComponentInChildren(typeof(UISprite));
            UILabel t = (UILabel)boton.GetComponentInChildren(typeof(UILabel));

            ++tipo;
            int maxTipo = System.Enum.GetValues(typeof(TipoDado)).Length;
            if (tipo + 1 > maxTipo)
            {
                tipo = 0;
            }

            // The padlock sprite depends only on SetBloqueadoDisponible; the locked set is still
            // stored as the selection below.
            if (tipo > 1 && !AppScript.opciones.SetBloqueadoDisponible)
            {
                s.spriteName = "TipoDado" + tipo + "Candado";
            }
            else
            {
                s.spriteName = "TipoDado" + tipo;
            }

            if (isGameOption)
            {
                AppScript.opciones.tipoDado = (TipoDado)tipo;
            }
            else
            {
                AppScript.partida.TipoDado = (TipoDado)tipo;
            }

            t.text = Localization.Localize("TipoDado" + tipo);
        }
        catch (System.Exception ex)
        {
            AppScript.Excepcion = ex.Message;
        }
    }

    /// <summary>
    /// Cycles through every value of Dificultad, with the same wrap and sprite and label key scheme
    /// as the other option buttons.
    /// </summary>
    public static void ClickDificultad(GameObject boton, bool isGameOption)
    {
        int tipo = 0;

        if (isGameOption)
        {
            tipo = (int)AppScript.opciones.Dificultad;
        }
        else
        {
            tipo = (int)AppScript.partida.Dificultad;
        }

        try
        {
            UISprite s = (UISprite)boton.GetComponentInChildren(typeof(UISprite));
            UILabel t = (UILabel)boton.GetComponentInChildren(typeof(UILabel));

            ++tipo;
            int maxTipo = System.Enum.GetValues(typeof(Dificultad)).Length;
            if (tipo + 1 > maxTipo)
            {
                tipo = 0;
            }

            if (isGameOption)
            {
                AppScript.opciones.Dificultad = (Dificultad)tipo;
            }
            else
            {
                AppScript.partida.Dificultad = (Dificultad)tipo;
            }

            s.spriteName = "Dificultad" + tipo;
            t.text = Localization.Localize("Dificultad" + tipo);
        }
        catch (System.Exception ex)
        {
            AppScript.Excepcion = ex.Message;
        }
    }

    public static void ClickPlayer(GameObject boton, int id)
    {
        int tipo = 0;
        try
        {
            UISprite s = (UISprite)boton.GetComponentInChildren(typeof(UISprite));
            UILabel t = (UILabel)boton.GetComponentInChildren(typeof(UILabel));

            // An id outside Players throws here, before any change, and ends in the catch.
            tipo = (int)AppScript.partida.Players[id].Tipo;
            ++tipo;
            int maxTipo = System.Enum.GetValues(typeof(TipoPlayer)).Length;
            if (tipo + 1 > maxTipo)
            {
                tipo = 0;
            }

            // Jumps over Online: Human 0 → CPU 1 → 2 becomes No 3 → 4 wraps to Human 0.
            if (tipo == 2)
            {
                tipo = 3;
            }

            AppScript.partida.Players[id].Tipo = (TipoPlayer)tipo;

            s.spriteName = "Player" + tipo;
            t.text = Localization.Localize("Player" + tipo);
        }
        catch (System.Exception ex)
        {
            AppScript.Excepcion = ex.Message;
        }
    }

    /// <summary>
    /// Returns an opaque color for each player color. Blanco is pure white, and any value not
    /// listed falls back to light grey (200/255 per channel).
    /// </summary>
    public static Color ColorPlayer(ColorJuego c)
    {
        Color color = new Color(200f / 255f, 200f / 255f, 200f / 255f);
        switch (c)
        {
            case ColorJuego.Amarillo:
                color = new Color(145f / 255f, 154f / 255f, 16f / 255f, 1);
                break;
            case ColorJuego.Azul:
                color = new Color(28f / 255f, 72f / 255f, 149f / 255f, 1);
                break;
            case ColorJuego.Blanco:
                color = new Color(255f / 255f, 255f / 255f, 255f / 255f, 1f);
                break;
            case ColorJuego.Morado:
                color = new Color(137f / 255f, 27f / 255f, 130f / 255f, 1);
                break;
            case ColorJuego.Naranja:
                color = new Color(150f / 255f, 98f / 255f, 35f / 255f, 1);
                break;
            case ColorJuego.Rojo:
                color = new Color(145f / 255f, 36f / 255f, 35f / 255f, 1);
                break;
            case ColorJuego.Verde:
                color = new Color(22f / 255f, 132f / 255f, 24f / 255f, 1);
                break;
            default:
                color = new Color(200f / 255f, 200f / 255f, 200f / 255f);
                break;
        }
        return color;
    }

    /// <summary>
    /// Brighter GUI tints with the caller's alpha. Blanco has no case here, so it falls into the
    /// default dark grey (98/255), unlike ColorPlayer.
    /// </summary>
    public static Color ColorGUI(ColorJuego color, float alpha)
    {
        Color c = new Color();
        switch (color)
        {
            case ColorJuego.Amarillo:
                c = new Color(178f / 255f, 179f / 255f, 52f / 255f, alpha);
                break;
            case ColorJuego.Azul:
                c = new Color(52f / 255f, 98f / 255f, 175f / 255f, alpha);
                break;
            case ColorJuego.Rojo:
                c = new Color(179f / 255f, 51f / 255f, 52f / 255f, alpha);
                break;
            case ColorJuego.Verde:
                c = new Color(52f / 255f, 181f / 255f, 54f / 255f, alpha);
                break;
            case ColorJuego.Naranja:
                c = new Color(177f / 255f, 123f / 255f, 53f / 255f, alpha);
                break;
            case ColorJuego.Morado:
                c = new Color(178f / 255f, 50f / 255f, 161f / 255f, alpha);
                break;
            default:
                c = new Color(98f / 255f, 98f / 255f, 98f / 255f, alpha);
                break;
        }
        return c;
    }

    /// <summary>
    /// Queues floating text on the shared score display, tinted with the player's ColorPlayer
    /// color.
    /// </summary>
    public static void SacarPuntuacion(string valor, ColorJuego c)
    {
        AppScript.scores.mText.Add(valor, ColorPlayer(c), 1.0f);
    }

    public static void SacarMensaje(string mensaje)
    {
        AppScript.scores.mText.Add(mensaje, Color.white, 1.0f);
    }

    /// <summary>
    /// Builds NGUI inline color markup: a hex tag, the text, then "[-]", which restores the
    /// previous color. For example, Azul with "5" gives "[093580]5[-]". Unlisted colors use white.
    /// </summary>
    public static string textoNGUI(ColorJuego color, string texto)
    {
        string devolver = string.Empty;
        switch (color)
        {
            case ColorJuego.Amarillo:
                devolver += "[545909]";
                break;
            case ColorJuego.Azul:
                devolver += "[093580]";
                break;
            case ColorJuego.Morado:
                devolver += "[5e1159]";
                break;
            case ColorJuego.Naranja:
                devolver += "[7d4b0f]";
                break;
            case ColorJuego.Rojo:
                devolver += "[6f1110]";
                break;
            case ColorJuego.Verde:
                devolver += "[0a590b]";
                break;
            default:
                devolver += "[FFFFFF]";
                break;
        }
        devolver += texto;
        devolver += "[-]";
        return devolver;
    }

    public static void GestionarPublicidad()
    {
    }

    /// <summary>
    /// Does nothing when the object is null or has no UIButton; the component check uses Unity's
    /// implicit bool conversion on the returned component.
    /// </summary>
    public static void DeshabilitarBoton(GameObject boton)
    {
        if (boton != null && boton.GetComponent<UIButton>())
        {
            UIButton b = boton.GetComponent<UIButton>();
            b.isEnabled = false;
        }
    }

    public static void HabilitarBoton(GameObject boton)
    {
        if (boton != null && boton.GetComponent<UIButton>())
        {
            UIButton b = boton.GetComponent<UIButton>();
            b.isEnabled = true;
        }
    }

    /// <summary>
    /// The sprite must sit on the same GameObject as the UIButton; a sprite only on a child is
    /// ignored. The tint always comes from ColorGUI with full alpha.
    /// </summary>
    public static void EstablecerColorBoton(GameObject boton, ColorJuego color)
    {
        if (boton != null
            && boton.GetComponent<UIButton>()
            && boton.GetComponent<UIButton>().GetComponent<UISprite>() != null)
        {
            UISprite sprite = boton.GetComponent<UIButton>().GetComponent<UISprite>();
            sprite.color = ColorGUI(color, 1f);
        }
    }

    /// <summary>
    /// Writes to the first UILabel found on the object or its children, and silently skips buttons
    /// without one.
    /// </summary>
    public static void EstablecerValorBoton(GameObject boton, string valor)
    {
        if (boton != null && boton.GetComponentInChildren<UILabel>() != null)
        {
            UILabel label = boton.GetComponentInChildren<UILabel>();
            label.text = valor;
        }
    }

    /// <summary>
    /// Uses NGUITools.SetActive so NGUI widgets under the object are activated or deactivated
    /// together with it.
    /// </summary>
    public static void OcultarBoton(GameObject boton)
    {
        NGUITools.SetActive(boton, false);
    }

    public static void MostrarBoton(GameObject boton)
    {
        NGUITools.SetActive(boton, true);
    }

    /// <summary>
    /// Plain cast with no range check: the button position must equal the Categoria ordinal, and
    /// any int outside the enum still produces an unnamed Categoria value.
    /// </summary>
    public static Categoria DevolverCategoriaBoton(int posicion)
    {
        return (Categoria)posicion;
    }

    /// <summary>
    /// A click counts only during SeleccionJugada, where the category ordinal goes into
    /// AppScript.categoriaElegida for the game loop to read. In any other state a sound plays
    /// instead. Either way the panel is hidden afterwards.
    /// </summary>
    public static void ClickScore(int id)
    {
        if (AppScript.gameMode == GameState.SeleccionJugada)
        {
            Categoria devolver = DevolverCategoriaBoton(id);
            AppScript.categoriaElegida = (int)devolver;
        }
        else
        {
            Sonido.sonarFX(20);
        }
        OcultarBotonera();
    }

    public static void CrearEfecto(string nombre, Vector3 position)
    {
        CrearEfecto(nombre, position, Quaternion.identity);
    }

    /// <summary>
    /// Does nothing when effects are turned off in the options. The prefab is loaded by name from
    /// Resources/Particles/Prefabs, a missing prefab produces no instance, and the spawned object
    /// is not kept here.
    /// </summary>
    public static void CrearEfecto(string nombre, Vector3 position, Quaternion rotation)
    {
        if (AppScript.opciones.Effects)
        {
            Object efecto = Resources.Load("Particles/Prefabs/" + nombre);
            GameObject particulas = null;
            if (efecto != null)
            {
                particulas = (GameObject)Object.Instantiate(efecto, position, rotation);
            }
        }
    }

    /// <summary>
    /// Acts only while the console sits above the panel, so a call when the panel is already shown
    /// does nothing. The "botonera" clip plays backwards from its end (speed -1, time = length)
    /// while "ConsolaTexto" plays forward.
    /// </summary>
    public static void MostrarBotonera()
    {
        if (AppScript.animConsola.gameObject.transform.position.y > AppScript.animBotonera.gameObject.transform.position.y)
        {
            AppScript.animBotonera.animation["botonera"].speed = -1f;
            AppScript.animBotonera.animation["botonera"].time = AppScript.animBotonera.animation["botonera"].length;
            AppScript.animBotonera.animation.Play("botonera");

            AppScript.animConsola.animation["ConsolaTexto"].speed = 1f;
            AppScript.animConsola.animation.Play("ConsolaTexto");
        }
    }

    /// <summary>
    /// Mirror of MostrarBotonera: it runs only while the panel is above the console, plays
    /// "botonera" forward and rewinds "ConsolaTexto" from its end.
    /// </summary>
    public static void OcultarBotonera()
    {
        if (AppScript.animBotonera.gameObject.transform.position.y > AppScript.animConsola.gameObject.transform.position.y)
        {
            AppScript.animBotonera.animation["botonera"].speed = 1f;
            AppScript.animBotonera.animation.Play("botonera");

            AppScript.animConsola.animation["ConsolaTexto"].speed = -1f;
            AppScript.animConsola.animation["ConsolaTexto"].time = AppScript.animConsola.animation["ConsolaTexto"].length;
            AppScript.animConsola.animation.Play("ConsolaTexto");
        }
    }

    /// <summary>
    /// Returns one entry per value in partida.ratiosTirada, pairing each by position with the
    /// current player's Marcas, so both lists must use the same category order. A marked category
    /// reports 0 and an open one keeps its ratio.
    /// </summary>
    public static List<float> JuntarRatioCompletado()
    {
        List<float> ratios = new List<float>();
        int pos = 0;
        foreach (float ratio in AppScript.partida.ratiosTirada)
        {
            bool isMarcada = AppScript.partida.JugadorActual.StatPartida.Res.Marcas[pos];
            if (isMarcada)
            {
                ratios.Add(0f);
            }
            else
            {
                ratios.Add(ratio);
            }
            ++pos;
        }
        return ratios;
    }

    /// <summary>
    /// Converts a 1-based round number into a Categoria ordinal for the current variant. Any round
    /// without a case returns 0 (Unos).
    /// </summary>
    public static int CategoriaRonda(int ronda)
    {
        int posCat = 0;
        if (AppScript.partida.TipoJuego == TipoJuego.Yatzy)
        {
            switch (ronda)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    // Yatzy rounds 1–13 take Unos through EscaleraGrande, then rounds 14 and 15
                    // skip Escalera and land on Chance (14) and Yatzy (15).
                    posCat = ronda - 1;
                    break;
                case 14:
                case 15:
                    posCat = ronda;
                    break;
            }
        }
        else if (AppScript.partida.TipoJuego == TipoJuego.Generala)
        {
            switch (ronda)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    posCat = ronda - 1;
                    break;
                // Rounds 7 and 8 map to 9 and 10 (Poker, Full), round 9 to 13 (Escalera) and round
                // 10 to 15 (Generala).
                case 7:
                case 8:
                    posCat = ronda + 2;
                    break;
                case 9:
                    posCat = ronda + 4;
                    break;
                case 10:
                    posCat = ronda + 5;
                    break;
            }
        }
        else
        {
            switch (ronda)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    // MaxiYatzy uses the same first 13 rounds, then rounds 14–20 map straight to
                    // ordinals 14–20 (Chance through MaxiYatzy), again skipping Escalera (13).
                    posCat = ronda - 1;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    posCat = ronda;
                    break;
            }
        }
        return posCat;
    }

    /// <summary>
    /// Converts a Categoria ordinal into a row index of the HUD score table for the current
    /// variant. A category without a case returns row 0.
    /// </summary>
    public static int CategoriaTexto(int cat)
    {
        int catTexto = 0;
        if (AppScript.partida.TipoJuego == TipoJuego.Yatzy)
        {
            switch (cat)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    // Yatzy: the six number rows stay put, and Pareja through Poker (6–9) shift
                    // down two rows to 8–11, so rows 6 and 7 never come from this mapping.
                    // EscaleraPeq and EscaleraGrande go to 12 and 13, Full (10) to 14, and Chance
                    // and Yatzy to 15 and 16.
                    catTexto = cat;
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                    catTexto = cat + 2;
                    break;
                case 11:
                case 12:
                case 14:
                case 15:
                    catTexto = cat + 1;
                    break;
                case 10:
                    catTexto = cat + 4;
                    break;
            }
        }
        else if (AppScript.partida.TipoJuego == TipoJuego.Generala)
        {
            switch (cat)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    catTexto = cat;
                    break;
                // Generala packs its rows tightly: Poker 9 → 7, Escalera 13 → 8, Full 10 → 9, and
                // ordinal 15 → 10.
                case 9:
                    catTexto = cat - 2;
                    break;
                case 10:
                    catTexto = cat - 1;
                    break;
                case 13:
                case 15:
                    catTexto = cat - 5;
                    break;
            }
        }
        else
        {
            switch (cat)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    catTexto = cat;
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                    catTexto = cat + 2;
                    break;
                // MaxiYatzy: ordinals 11–20 each move down one row, so MaxiYatzy (20) lands on row
                // 21. Full (10) still goes to 14, as in Yatzy.
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    catTexto = cat + 1;
                    break;
                case 10:
                    catTexto = cat + 4;
                    break;
            }
        }
        return catTexto;
    }

    /// <summary>
    /// Spawns the effect at the current player's HUD cell for the category. Column Turno + 2 of
    /// AppScript.hud.lista is used, and the prefab is "Cat" plus the player's color name, for
    /// example "CatRojo". The effect is offset 0.15 on x and turned 90° about x. The sound plays
    /// even when effects are off, because only CrearEfecto checks the option.
    /// </summary>
    public static void CrearEfectoCategoria(int cat)
    {
        int catTexto = CategoriaTexto(cat);
        string nombreEfecto = "Cat" + AppScript.partida.JugadorActual.Color.ToString();
        Utilidades.CrearEfecto(nombreEfecto,
            AppScript.hud.lista[AppScript.partida.Turno + 2][catTexto].transform.position + new Vector3(0.15f, 0f, 0f),
            Quaternion.Euler(90f, 0f, 0f));
        Sonido.sonarFX(1);
    }
}
