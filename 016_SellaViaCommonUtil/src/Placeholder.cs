namespace SellaVia.Common.Util { }
