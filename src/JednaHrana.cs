/*
 * Holds one food entry: type, ordinal, quantity and id. JednakiSu matches two entries by type and
 * ordinal alone, ignoring quantity and id.
 */
using UnityEngine;

public struct JednaHrana
{
    public int tipHrane; //P, V, M
    public int redniBrojHrane; //hleb 1, hleb 2
    public int kolicinaHrane;
    public int idHrane;

    public bool JednakiSu(JednaHrana druga)
    {
        if (tipHrane == druga.tipHrane && redniBrojHrane == druga.redniBrojHrane)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void SmanjiKolicinuZaJedan()
    {
        kolicinaHrane--;
    }
}
