/*
 * Translates a file extension into a MIME content-type string through one static lookup. The
 * lookup has no fields, no cache and no shared state, so calls do not depend on one another or on
 * call order. The caller passes the extension text, the switch compares it against fixed labels,
 * and the matching literal is returned. When no label matches, the result is null. Matching is
 * exact and case-sensitive, so the leading dot and the lower-case letters written in the labels
 * are part of each key. Many extensions share one result, and every result is a literal string, so
 * changing the table means editing, adding or removing a case label.
 */
using System.Runtime.CompilerServices;



namespace Sytavex.Common

{
    public partial class Function

    {



        /// <summary>
        /// NoInlining tells the JIT to keep this method as a separate call instead of copying its
        /// body into each caller. It therefore stays its own frame in stack traces and profiler
        /// output, however many call sites there are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static string GetContentTypeByExtName(string extName)

        {

            // Starts as null, and only a matching case assigns it. Any extension without a label
            // goes through default and comes back as null, so callers need a null check before
            // using the value as text.
            string result = null;

            // A C# string switch uses ordinal, case-sensitive equality. '.jpg' matches below, but
            // '.JPG', 'jpg' and 'photo.jpg' all return null. A null extName matches no constant
            // label and goes to default rather than throwing. An empty string also reaches
            // default. The cases run in roughly alphabetical order for reading only. The compiler
            // rejects a duplicate label, so each extension appears once and case order cannot
            // change which result is chosen.
            switch (extName)

            {

                // Labels are plain text, so a digits-only extension like this one matches the
                // exact characters dot, 3, 2, 3. It is never parsed as a number, so '.0323' or
                // '.323 ' with a trailing space would fall through to null.
                case ".323":

                    result = "text/h323";

                    break;

                // Digits and letters can mix in a label. The lookup does not split or normalise
                // the text, so '.3GP' taken from an upper-case file name misses this case and the
                // method returns null.
                case ".3gp":

                    result = "video/3gpp";

                    break;

                // .aab, .aam and .aas differ only in their last letter, and each maps to its own
                // distinct type. The whole string must match: there is no prefix or wildcard logic
                // that would let '.aa' or '.aax' reach any of these three cases.
                case ".aab":

                    result = "application/x-authoware-bin";

                    break;

                case ".aam":

                    result = "application/x-authoware-map";

                    break;

                case ".aas":

                    result = "application/x-authoware-seg";

                    break;

                case ".acx":

                    result = "application/internet-property-stream";

                    break;

                // .ai and .ps, much further down, return the same postscript type. Labels that
                // share a result are not stacked with fall-through here. Each keeps its own
                // assignment and break, so removing one does not affect the other.
                case ".ai":

                    result = "application/postscript";

                    break;

                // The three spellings .aif, .aifc and .aiff each need their own label because
                // matching is by exact string. All three return the same audio type, so a caller
                // comparing results cannot tell which spelling was passed in.
                case ".aif":

                    result = "audio/x-aiff";

                    break;

                case ".aifc":

                    result = "audio/x-aiff";

                    break;

                case ".aiff":

                    result = "audio/x-aiff";

                    break;

                // Result literals keep their case exactly as written, so this value comes back
                // with a capital X. The method lower-cases neither its input nor its output, and
                // callers that compare returned types need to allow for that.
                case ".als":

                    result = "audio/X-Alpha5";

                    break;

                case ".amc":

                    result = "application/x-mpeg";

                    break;

                // application/octet-stream is the generic binary type. It is the result for
                // several unrelated labels here, among them .ani, .avb, .bin, .bpk, .class, .cur,
                // .dll, .exe, .lha, .rar and .ttf. A caller receiving it cannot recover which
                // extension was passed.
                case ".ani":

                    result = "application/octet-stream";

                    break;

                case ".apk":

                    result = "application/vnd.android.package-archive";

                    break;

                case ".apr":

                    result = "application/vnd.lotus-approach";

                    break;

                // text/plain covers a family of source and text labels: .asc, .bas, .c, .conf,
                // .cpp, .f, .h, .java, .pl, .prop, .rc and .txt. Each is a separate case carrying
                // the identical literal, so adding another text extension means adding one more
                // case of the same form.
                case ".asc":

                    result = "text/plain";

                    break;

                case ".asd":

                    result = "application/astound";

                    break;

                // .asf, .asr and .asx share the same video type. They sit next to each other only
                // because the labels are alphabetical; the switch would give the same answers in
                // any order.
                case ".asf":

                    result = "video/x-ms-asf";

                    break;

                case ".asn":

                    result = "application/astound";

                    break;

                case ".asp":

                    result = "application/x-asap";

                    break;

                case ".asr":

                    result = "video/x-ms-asf";

                    break;

                case ".asx":

                    result = "video/x-ms-asf";

                    break;

                // .au here and .snd further on return the same basic audio type. A lookup from
                // type back to extension would therefore be ambiguous, and this table offers no
                // such reverse direction.
                case ".au":

                    result = "audio/basic";

                    break;

                case ".avb":

                    result = "application/octet-stream";

                    break;

                // Worked trace: extName '.avi' equals this label, so result becomes
                // 'video/x-msvideo'. The break leaves the switch and the method returns that
                // string. '.AVI' or 'avi' would skip every case and return null.
                case ".avi":

                    result = "video/x-msvideo";

                    break;

                case ".awb":

                    result = "audio/amr-wb";

                    break;

                case ".axs":

                    result = "application/olescript";

                    break;

                case ".bas":

                    result = "text/plain";

                    break;

                case ".bcpio":

                    result = "application/x-bcpio";

                    break;

                // '.bin' is one of many labels returning the generic binary type. Changing the
                // result for this label alone does not change the other octet-stream entries,
                // because each case assigns its own literal.
                case ".bin":

                    result = "application/octet-stream";

                    break;

                // .bld and .bld2 further on are separate keys even though one starts with the
                // other. '.bld2' does not stop at '.bld' because comparison is whole-string, not
                // prefix. '.bld3' matches neither.
                case ".bld":

                    result = "application/bld";

                    break;

                case ".bld2":

                    result = "application/bld2";

                    break;

                // Worked trace: '.bmp' sets result to 'image/bmp' and returns it. A file named
                // 'scan.BMP' needs its extension lower-cased by the caller before this case can be
                // reached.
                case ".bmp":

                    result = "image/bmp";

                    break;

                case ".bpk":

                    result = "application/octet-stream";

                    break;

                // Only a single trailing extension is looked up. For a name like
                // 'archive.tar.bz2', the caller has to pass '.bz2'. The multi-dot text '.tar.bz2'
                // matches no label and returns null.
                case ".bz2":

                    result = "application/x-bzip2";

                    break;

                // Single-letter labels such as .c, .f, .h and .t behave like longer ones. An
                // upper-case '.C' does not reach this case, and neither does 'c' without its dot.
                case ".c":

                    result = "text/plain";

                    break;

                case ".cal":

                    result = "image/x-cals";

                    break;

                case ".cat":

                    result = "application/vnd.ms-pkiseccat";

                    break;

                case ".ccn":

                    result = "application/x-cnc";

                    break;

                case ".cco":

                    result = "application/x-cocoa";

                    break;

                // .cer, .crt and .der all return the same certificate type. The result alone
                // cannot tell the three labels apart.
                case ".cer":

                    result = "application/x-x509-ca-cert";

                    break;

                case ".cgi":

                    result = "magnus-internal/cgi";

                    break;

                case ".chat":

                    result = "application/x-chat";

                    break;

                // .class returns the generic binary type rather than a language-specific one. Like
                // every other entry, it is a fixed literal chosen only by the exact label text.
                case ".class":

                    result = "application/octet-stream";

                    break;

                case ".clp":

                    result = "application/x-msclip";

                    break;

                case ".cmx":

                    result = "image/x-cmx";

                    break;

                case ".co":

                    result = "application/x-cult3d-object";

                    break;

                case ".cod":

                    result = "image/cis-cod";

                    break;

                case ".conf":

                    result = "text/plain";

                    break;

                case ".cpio":

                    result = "application/x-cpio";

                    break;

                case ".cpp":

                    result = "text/plain";

                    break;

                case ".cpt":

                    result = "application/mac-compactpro";

                    break;

                case ".crd":

                    result = "application/x-mscardfile";

                    break;

                // .crl returns a PKIX type, while the neighbouring certificate labels return an
                // x-prefixed type. Each result is taken verbatim from its own case, with no shared
                // constant behind them.
                case ".crl":

                    result = "application/pkix-crl";

                    break;

                case ".crt":

                    result = "application/x-x509-ca-cert";

                    break;

                case ".csh":

                    result = "application/x-csh";

                    break;

                // .csm and .csml both return chemical/x-csml. The shorter label is not derived
                // from the longer one; each must be present for both spellings to resolve.
                case ".csm":

                    result = "chemical/x-csml";

                    break;

                case ".csml":

                    result = "chemical/x-csml";

                    break;

                case ".cur":

                    result = "application/octet-stream";

                    break;

                case ".dbm":

                    result = "application/vnd.lotus-notes";

                    break;

                // .dcr, .dir, .dxr and the later .fgd all give the same director type. Those four
                // labels spread across the table are the only way to reach that result.
                case ".dcr":

                    result = "application/x-director";

                    break;

                case ".der":

                    result = "application/x-x509-ca-cert";

                    break;

                case ".dir":

                    result = "application/x-director";

                    break;

                // text/xml is returned for .disco, .dtd, .spp, .xml, .xsit and .xsl. The table
                // makes no distinction between XML dialects for these labels; each simply carries
                // the same literal.
                case ".disco":

                    result = "text/xml";

                    break;

                case ".djv":

                    result = "image/vnd.djvu";

                    break;

                case ".dll":

                    result = "application/octet-stream";

                    break;

                case ".dmg":

                    result = "application/x-apple-diskimage";

                    break;

                case ".dms":

                    result = "application/octet-stream";

                    break;

                // .doc and .dot share the older word-processing type. .docx, .dotx and the
                // macro-enabled .docm and .dotm each return a distinct, longer type, so the
                // four-letter labels cannot be reached through the three-letter ones.
                case ".doc":

                    result = "application/msword";

                    break;

                case ".docm":

                    // The trailing '.12' is part of the returned string and is kept verbatim. It
                    // plays no part in matching, which only looks at extName.
                    result = "application/vnd.ms-word.document.macroEnabled.12";

                    break;

                case ".docx":

                    result = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";

                    break;

                case ".dot":

                    result = "application/msword";

                    break;

                case ".dotm":

                    result = "application/vnd.ms-word.template.macroEnabled.12";

                    break;

                case ".dotx":

                    result = "application/vnd.openxmlformats-officedocument.wordprocessingml.template";

                    break;

                case ".dp":

                    result = "application/commonground";

                    break;

                case ".dst":

                    result = "image/x-microsoft-dst";

                    break;

                case ".dtd":

                    result = "text/xml";

                    break;

                case ".dvi":

                    result = "application/x-dvi";

                    break;

                case ".dwf":

                    result = "drawing/x-dwf";

                    break;

                // .dwg and .dxf return the same type. Both labels are kept as separate cases with
                // their own break.
                case ".dwg":

                    result = "application/x-autocad";

                    break;

                case ".dxf":

                    result = "application/x-autocad";

                    break;

                case ".dxr":

                    result = "application/x-director";

                    break;

                case ".earth":

                    result = "application/vnd.google-earth.kml+xml";

                    break;

                // .es and .esl return the same audio type. '.es' does not match '.esl' or the
                // reverse, because comparison stops at neither length.
                case ".es":

                    result = "audio/echospeech";

                    break;

                case ".esl":

                    result = "audio/echospeech";

                    break;

                case ".etx":

                    result = "text/x-setext";

                    break;

                case ".evy":

                    result = "application/x-envoy";

                    break;

                case ".exa":

                    result = "text/x-vcalendar";

                    break;

                // Executable and library labels such as .exe and .dll get the generic binary type,
                // the same as any other octet-stream entry in this table.
                case ".exe":

                    result = "application/octet-stream";

                    break;

                case ".f":

                    result = "text/plain";

                    break;

                case ".fdf":

                    result = "application/vnd.fdf";

                    break;

                case ".fgd":

                    result = "application/x-director";

                    break;

                // .fh4, .fh5 and .fhc map together to one image type. An unlisted variant like
                // '.fh7' returns null rather than the family type, because there is no pattern
                // matching.
                case ".fh4":

                    result = "image/x-freehand";

                    break;

                case ".fh5":

                    result = "image/x-freehand";

                    break;

                case ".fhc":

                    result = "image/x-freehand";

                    break;

                case ".fif":

                    result = "image/fif";

                    break;

                case ".fm":

                    result = "application/x-maker";

                    break;

                case ".fpx":

                    result = "image/x-fpx";

                    break;

                case ".fvi":

                    result = "video/isivideo";

                    break;

                case ".gau":

                    result = "chemical/x-gaussian-input";

                    break;

                case ".gca":

                    result = "application/x-gca-compressed";

                    break;

                case ".gdb":

                    result = "x-lml/x-gdb";

                    break;

                // .gif here and .ifm further on both return image/gif. A different label can
                // therefore yield the same image type as a plain '.gif' input.
                case ".gif":

                    result = "image/gif";

                    break;

                case ".gps":

                    result = "application/x-gps";

                    break;

                case ".gtar":

                    result = "application/x-gtar";

                    break;

                // The gzip type also comes back for the label '.x-gzip' near the end. Labels may
                // contain hyphens and are matched character for character.
                case ".gz":

                    result = "application/x-gzip";

                    break;

                case ".h":

                    result = "text/plain";

                    break;

                case ".hdf":

                    result = "application/x-hdf";

                    break;

                case ".hdm":

                    result = "text/x-hdml";

                    break;

                case ".hdml":

                    result = "text/x-hdml";

                    break;

                case ".hlp":

                    result = "application/winhlp";

                    break;

                case ".hqx":

                    result = "application/mac-binhex40";

                    break;

                case ".hta":

                    result = "application/hta";

                    break;

                case ".htc":

                    result = "text/x-component";

                    break;

                // .htm, .html, .hts, .shtml and .stm all return text/html. The four- and
                // five-letter spellings each need their own case.
                case ".htm":

                    result = "text/html";

                    break;

                case ".html":

                    result = "text/html";

                    break;

                case ".hts":

                    result = "text/html";

                    break;

                case ".htt":

                    result = "text/webviewhtml";

                    break;

                case ".ice":

                    result = "x-conference/x-cooltalk";

                    break;

                // Worked trace: '.ico' sets result to 'image/x-icon'. The returned value keeps its
                // x- prefix exactly as written.
                case ".ico":

                    result = "image/x-icon";

                    break;

                case ".ief":

                    result = "image/ief";

                    break;

                // .ifm shares the GIF type with .gif. Editing one of the two cases leaves the
                // other unchanged.
                case ".ifm":

                    result = "image/gif";

                    break;

                case ".ifs":

                    result = "image/ifs";

                    break;

                case ".iii":

                    result = "application/x-iphone";

                    break;

                case ".imy":

                    result = "audio/melody";

                    break;

                case ".ins":

                    result = "application/x-internet-signup";

                    break;

                case ".ips":

                    result = "application/x-ipscript";

                    break;

                case ".ipx":

                    result = "application/x-ipix";

                    break;

                case ".isp":

                    result = "application/x-internet-signup";

                    break;

                case ".ite":

                    result = "application/x-itunes-ite";

                    break;

                case ".itlp":

                    result = "application/x-itunes-itlp";

                    break;

                case ".itms":

                    result = "application/x-itunes-itms";

                    break;

                case ".itpc":

                    result = "application/x-itunes-itpc";

                    break;

                case ".iv":

                    result = "application/x-inventor";

                    break;

                case ".ivr":

                    result = "i-world/i-vrml";

                    break;

                case ".ivy":

                    result = "application/x-livescreen";

                    break;

                case ".jam":

                    result = "application/x-jam";

                    break;

                case ".java":

                    result = "text/plain";

                    break;

                case ".jfif":

                    result = "image/pipeg";

                    break;

                case ".jnlp":

                    result = "application/x-java-jnlp-file";

                    break;

                // .jpe, .jpeg and .jpg all produce 'image/jpeg'. For example, '.jpeg' lands on the
                // next case, sets result, breaks and returns that string. '.jfif' above returns a
                // different image type.
                case ".jpe":

                    result = "image/jpeg";

                    break;

                case ".jpeg":

                    result = "image/jpeg";

                    break;

                case ".jpg":

                    result = "image/jpeg";

                    break;

                case ".jpm":

                    result = "video/jpm";

                    break;

                // .js returns an x-prefixed JavaScript type. As with every entry, the text comes
                // straight from this literal and is not looked up elsewhere.
                case ".js":

                    result = "application/x-javascript";

                    break;

                case ".kar":

                    result = "audio/midi";

                    break;

                // .key maps to a PGP key type. Any other meaning a '.key' file might have
                // elsewhere is not considered, because the label alone decides the result.
                case ".key":

                    result = "application/pgp-keys";

                    break;

                case ".ksh":

                    result = "text/x-script.ksh";

                    break;

                case ".latex":

                    result = "application/x-latex";

                    break;

                // .lha here and .lzh further on both return the generic binary type.
                case ".lha":

                    result = "application/octet-stream";

                    break;

                case ".lic":

                    result = "application/x-expandedbook";

                    break;

                case ".lla":

                    result = "audio/x-liquid-secure";

                    break;

                case ".lmp":

                    result = "audio/x-liquid-file";

                    break;

                case ".lsx":

                    result = "video/x-la-asf";

                    break;

                case ".lzh":

                    result = "application/octet-stream";

                    break;

                case ".m13":

                    result = "application/x-msmediaview";

                    break;

                case ".m14":

                    result = "application/x-msmediaview";

                    break;

                // .m3u and .m3url return the same playlist type. The longer label is not reached
                // by trimming or prefix rules, so both must stay listed.
                case ".m3u":

                    result = "audio/x-mpegurl";

                    break;

                case ".m3url":

                    result = "audio/x-mpegurl";

                    break;

                case ".m4a":

                    result = "audio/mp4a-latm";

                    break;

                // '.macbin' is listed before '.mac', out of alphabetical order. This has no
                // effect: '.mac' does not catch '.macbin' because matching is exact and each label
                // is unique.
                case ".macbin":

                    result = "application/macbinary";

                    break;

                case ".mac":

                    result = "application/x-mac";

                    break;

                // A label can hold extra dots and hyphens. This case is reached only when the
                // caller passes this entire string with every dot in place, because the lookup
                // never splits on the last dot. It returns the same type as .mpn.
                case ".magic-cap-package-1.0":

                    result = "application/vnd.mophun.application";

                    break;

                // .mathml is one of the few labels returning a +xml structured-syntax type. .rdf,
                // .svg and the .xht family follow the same pattern with their own literals.
                case ".mathml":

                    result = "application/mathml+xml";

                    break;

                case ".mbd":

                    result = "application/mbedlet";

                    break;

                case ".mdb":

                    result = "application/msaccess";

                    break;

                case ".mdz":

                    result = "application/x-msmetafile";

                    break;

                case ".me":

                    result = "application/x-troff-me";

                    break;

                case ".mfp":

                    result = "application/x-shockwave-flash";

                    break;

                case ".mgz":

                    result = "application/vnd.proteus.magazine";

                    break;

                // message/rfc822 is returned for .mht, .mhtml and the later .nws. All three are
                // independent cases with identical results.
                case ".mht":

                    result = "message/rfc822";

                    break;

                case ".mhtml":

                    result = "message/rfc822";

                    break;

                case ".mi":

                    result = "application/x-mif";

                    break;

                // .kar, .mid and .midi share 'audio/midi', while .rmi returns a different audio
                // literal. Entries that look related are not guaranteed to share a result.
                case ".mid":

                    result = "audio/midi";

                    break;

                case ".midi":

                    result = "audio/midi";

                    break;

                case ".mif":

                    result = "application/x-mif";

                    break;

                // .mil returns the same image type as .cal near the top. The two labels are far
                // apart in the table because of alphabetical order.
                case ".mil":

                    result = "image/x-cals";

                    break;

                case ".mio":

                    result = "audio/x-mio";

                    break;

                case ".mmf":

                    result = "application/x-skt-lbs";

                    break;

                case ".mng":

                    result = "video/x-mng";

                    break;

                case ".mny":

                    result = "application/x-msmoney";

                    break;

                // .moc and .mocha return the same type. Both spellings are listed in full, and
                // neither is derived from the other.
                case ".moc":

                    result = "application/x-mocha";

                    break;

                case ".mocha":

                    result = "application/x-mocha";

                    break;

                case ".mod":

                    result = "audio/x-mod";

                    break;

                case ".mof":

                    result = "application/x-yumekara";

                    break;

                case ".mol":

                    result = "chemical/x-mdl-molfile";

                    break;

                case ".mop":

                    result = "chemical/x-mopac-input";

                    break;

                case ".mov":

                    result = "video/quicktime";

                    break;

                case ".movie":

                    result = "video/x-sgi-movie";

                    break;

                // video/mpeg is returned for .mp2, .mpa, .mpe, .mpeg, .mpg and .mpv2. Six separate
                // cases share this literal.
                case ".mp2":

                    result = "video/mpeg";

                    break;

                // .mp3 here and .mpga a little further on both return 'audio/mpeg'. The two labels
                // resolve to the same string.
                case ".mp3":

                    result = "audio/mpeg";

                    break;

                // .mp4 and .mpg4 both return 'video/mp4'. '.m4a' above returns an audio type
                // instead, so the container name alone does not fix the result.
                case ".mp4":

                    result = "video/mp4";

                    break;

                case ".mpa":

                    result = "video/mpeg";

                    break;

                case ".mpc":

                    result = "application/vnd.mpohun.certificate";

                    break;

                case ".mpe":

                    result = "video/mpeg";

                    break;

                case ".mpeg":

                    result = "video/mpeg";

                    break;

                case ".mpg":

                    result = "video/mpeg";

                    break;

                case ".mpg4":

                    result = "video/mp4";

                    break;

                case ".mpga":

                    result = "audio/mpeg";

                    break;

                case ".mpn":

                    result = "application/vnd.mophun.application";

                    break;

                case ".mpp":

                    result = "application/vnd.ms-project";

                    break;

                case ".mps":

                    result = "application/x-mapserver";

                    break;

                case ".mpv2":

                    result = "video/mpeg";

                    break;

                case ".mrl":

                    result = "text/x-mrml";

                    break;

                case ".mrm":

                    result = "application/x-mrm";

                    break;

                case ".ms":

                    result = "application/x-troff-ms";

                    break;

                case ".msg":

                    result = "application/vnd.ms-outlook";

                    break;

                // .mts, .mtx, .mtz and the later .rtg all return the metastream type.
                case ".mts":

                    result = "application/metastream";

                    break;

                case ".mtx":

                    result = "application/metastream";

                    break;

                case ".mtz":

                    result = "application/metastream";

                    break;

                case ".mvb":

                    result = "application/x-msmediaview";

                    break;

                case ".mzv":

                    result = "image/vnd.mzv";

                    break;

                // .nar returns the same zip type as .zip at the end. Either label yields an
                // identical string.
                case ".nar":

                    result = "application/zip";

                    break;

                case ".nbmp":

                    result = "image/nbmp";

                    break;

                case ".nc":

                    result = "application/x-netcdf";

                    break;

                case ".ndb":

                    result = "x-lml/x-ndb";

                    break;

                case ".ndwn":

                    result = "application/ndwn";

                    break;

                case ".nif":

                    result = "application/x-nif";

                    break;

                case ".nmz":

                    result = "application/x-scream";

                    break;

                case ".nokia-op-logo":

                    result = "image/vnd.nok-oplogo-color";

                    break;

                case ".npx":

                    result = "application/x-netfpx";

                    break;

                case ".nsnd":

                    result = "audio/nsnd";

                    break;

                case ".nva":

                    result = "application/x-neva1";

                    break;

                case ".nws":

                    result = "message/rfc822";

                    break;

                case ".oda":

                    result = "application/oda";

                    break;

                // .ogg returns an application type, while .spx further on returns an audio type
                // with the same subtype name. Each result is fixed per label.
                case ".ogg":

                    result = "application/ogg";

                    break;

                case ".oom":

                    result = "application/x-AtlasMate-Plugin";

                    break;

                // Among the PKCS labels, .p7b and .spc share one type, .p12 and .pfx share
                // another, and .p7c and .p7m share a third. .p10, .p7r and .p7s each have their
                // own.
                case ".p10":

                    result = "application/pkcs10";

                    break;

                case ".p12":

                    result = "application/x-pkcs12";

                    break;

                case ".p7b":

                    result = "application/x-pkcs7-certificates";

                    break;

                case ".p7c":

                    result = "application/x-pkcs7-mime";

                    break;

                case ".p7m":

                    result = "application/x-pkcs7-mime";

                    break;

                case ".p7r":

                    result = "application/x-pkcs7-certreqresp";

                    break;

                case ".p7s":

                    result = "application/x-pkcs7-signature";

                    break;

                case ".pac":

                    result = "audio/x-pac";

                    break;

                case ".pae":

                    result = "audio/x-epac";

                    break;

                case ".pan":

                    result = "application/x-pan";

                    break;

                // The portable image labels .pbm, .pgm, .ppm and .pnm each return their own type,
                // from bitmap, graymap and pixmap through to anymap, rather than one shared
                // literal.
                case ".pbm":

                    result = "image/x-portable-bitmap";

                    break;

                case ".pcx":

                    result = "image/x-pcx";

                    break;

                case ".pda":

                    result = "image/x-pda";

                    break;

                case ".pdb":

                    result = "chemical/x-pdb";

                    break;

                // Worked trace: '.pdf' sets result to 'application/pdf' and returns it. '.PDF' or
                // 'pdf' returns null, so a caller usually lower-cases and keeps the dot before
                // calling.
                case ".pdf":

                    result = "application/pdf";

                    break;

                case ".pdx":

                    result = "application/vnd.pdx";

                    break;

                case ".pfr":

                    result = "application/font-tdpfr";

                    break;

                case ".pfx":

                    result = "application/x-pkcs12";

                    break;

                case ".pgm":

                    result = "image/x-portable-graymap";

                    break;

                case ".pgn":

                    result = "application/x-chess-pgn";

                    break;

                case ".pgp":

                    result = "application/pgp";

                    break;

                case ".pip":

                    result = "message/x-pilot";

                    break;

                case ".pko":

                    result = "application/vnd.ms-pki.pko";

                    break;

                case ".pl":

                    result = "text/plain";

                    break;

                case ".pls":

                    result = "audio/scpls";

                    break;

                // Five of the six .pm? labels (.pma, .pmc, .pml, .pmr, .pmw) return the same
                // perfmon type, but .pmd among them has its own result. A pattern guessed from
                // neighbours is not a rule here.
                case ".pma":

                    result = "application/x-perfmon";

                    break;

                case ".pmc":

                    result = "application/x-perfmon";

                    break;

                case ".pmd":

                    result = "application/x-pmd";

                    break;

                case ".pml":

                    result = "application/x-perfmon";

                    break;

                case ".pmr":

                    result = "application/x-perfmon";

                    break;

                case ".pmw":

                    result = "application/x-perfmon";

                    break;

                // Worked trace: '.png' matches this label exactly and returns 'image/png'. A
                // trailing space or a capital letter in extName makes the lookup fall through to
                // null.
                case ".png":

                    result = "image/png";

                    break;

                case ".pnm":

                    result = "image/x-portable-anymap";

                    break;

                // .pot, .pps and .ppt share the older presentation type. .potx and .pptx each
                // return a distinct Office Open XML type, and the macro-enabled labels have their
                // own.
                case ".pot":

                    result = "application/vnd.ms-powerpoint";

                    break;

                case ".potm":

                    result = "application/vnd.ms-powerpoint.template.macroEnabled.12";

                    break;

                case ".potx":

                    result = "application/vnd.openxmlformats-officedocument.presentationml.template";

                    break;

                case ".ppm":

                    result = "image/x-portable-pixmap";

                    break;

                case ".pps":

                    result = "application/vnd.ms-powerpoint";

                    break;

                // .ppam sits after .pps, out of alphabetical order. Placement does not affect
                // matching because every label is unique.
                case ".ppam":

                    result = "application/vnd.ms-powerpoint.addin.macroEnabled.12";

                    break;

                case ".ppt":

                    result = "application/vnd.ms-powerpoint";

                    break;

                case ".pptm":

                    result = "application/vnd.ms-powerpoint.presentation.macroEnabled.12";

                    break;

                case ".pptx":

                    result = "application/vnd.openxmlformats-officedocument.presentationml.presentation";

                    break;

                case ".pqf":

                    result = "application/x-cprplayer";

                    break;

                case ".pqi":

                    result = "application/cprplayer";

                    break;

                case ".prc":

                    result = "application/x-prc";

                    break;

                case ".prf":

                    result = "application/pics-rules";

                    break;

                case ".prop":

                    result = "text/plain";

                    break;

                case ".proxy":

                    result = "application/x-ns-proxy-autoconfig";

                    break;

                case ".ps":

                    result = "application/postscript";

                    break;

                case ".ptlk":

                    result = "application/listenup";

                    break;

                case ".pub":

                    result = "application/x-mspublisher";

                    break;

                case ".pvx":

                    result = "video/x-pv-pvx";

                    break;

                case ".qcp":

                    result = "audio/vnd.qcelp";

                    break;

                // .qt and .mov both return 'video/quicktime'. .qti and .qtif return a separate
                // image type for the same family name.
                case ".qt":

                    result = "video/quicktime";

                    break;

                case ".qti":

                    result = "image/x-quicktime";

                    break;

                case ".qtif":

                    result = "image/x-quicktime";

                    break;

                case ".r3t":

                    result = "text/vnd.rn-realtext3d";

                    break;

                case ".ra":

                    result = "audio/x-realaudio";

                    break;

                case ".ram":

                    result = "audio/x-pn-realaudio";

                    break;

                case ".rar":

                    result = "application/octet-stream";

                    break;

                case ".ras":

                    result = "image/x-cmu-raster";

                    break;

                case ".rc":

                    result = "text/plain";

                    break;

                case ".rdf":

                    result = "application/rdf+xml";

                    break;

                case ".rf":

                    result = "image/vnd.rn-realflash";

                    break;

                case ".rgb":

                    result = "image/x-rgb";

                    break;

                case ".rlf":

                    result = "application/x-richlink";

                    break;

                // 'audio/x-pn-realaudio' is returned for .ram, .rm, .rmm and .rmp. .ra returns a
                // different realaudio literal, and .rpm adds a -plugin suffix.
                case ".rm":

                    result = "audio/x-pn-realaudio";

                    break;

                case ".rmf":

                    result = "audio/x-rmf";

                    break;

                case ".rmi":

                    result = "audio/mid";

                    break;

                case ".rmm":

                    result = "audio/x-pn-realaudio";

                    break;

                case ".rmp":

                    result = "audio/x-pn-realaudio";

                    break;

                case ".rms":

                    result = "application/vnd.rn-realmedia-secure";

                    break;

                case ".rmvb":

                    result = "application/vnd.rn-realmedia-vbr";

                    break;

                case ".rmx":

                    result = "application/vnd.rn-realsystem-rmx";

                    break;

                case ".rnx":

                    result = "application/vnd.rn-realplayer";

                    break;

                case ".roff":

                    result = "application/x-troff";

                    break;

                case ".rp":

                    result = "image/vnd.rn-realpix";

                    break;

                case ".rpm":

                    result = "audio/x-pn-realaudio-plugin";

                    break;

                case ".rt":

                    result = "text/vnd.rn-realtext";

                    break;

                case ".rte":

                    result = "x-lml/x-gps";

                    break;

                case ".rtf":

                    result = "application/rtf";

                    break;

                case ".rtg":

                    result = "application/metastream";

                    break;

                case ".rtx":

                    result = "text/richtext";

                    break;

                case ".rv":

                    result = "video/vnd.rn-realvideo";

                    break;

                case ".rwc":

                    result = "application/x-rogerwilco";

                    break;

                // .s3m and .s3z return the same audio type. A digit inside a label is matched like
                // any other character.
                case ".s3m":

                    result = "audio/x-s3m";

                    break;

                case ".s3z":

                    result = "audio/x-s3m";

                    break;

                case ".sca":

                    result = "application/x-supercard";

                    break;

                case ".scd":

                    result = "application/x-msschedule";

                    break;

                case ".sct":

                    result = "text/scriptlet";

                    break;

                case ".sd2":

                    result = "audio/x-sd2";

                    break;

                case ".sdp":

                    result = "application/sdp";

                    break;

                case ".sea":

                    result = "application/x-sea";

                    break;

                case ".ser":

                    result = "application/java-serialized-object";

                    break;

                case ".set":

                    result = "application/set";

                    break;

                case ".sgf":

                    result = "application/x-go-sgf";

                    break;

                // .sgm and .sgml both return text/sgml. Both spellings are kept as separate cases.
                case ".sgm":

                    result = "text/sgml";

                    break;

                case ".sgml":

                    result = "text/sgml";

                    break;

                case ".sh":

                    result = "application/x-sh";

                    break;

                case ".shar":

                    result = "application/x-shar";

                    break;

                case ".shtml":

                    result = "text/html";

                    break;

                case ".sid":

                    result = "audio/prs.sid";

                    break;

                case ".sis":

                    result = "application/vnd.symbian.install";

                    break;

                case ".sit":

                    result = "application/x-stuffit";

                    break;

                // .skd, .skm, .skp and .skt all return the same type. Its literal has a capital K,
                // which is returned unchanged.
                case ".skd":

                    result = "application/x-Koan";

                    break;

                case ".skm":

                    result = "application/x-Koan";

                    break;

                case ".skp":

                    result = "application/x-Koan";

                    break;

                case ".skt":

                    result = "application/x-Koan";

                    break;

                case ".smd":

                    result = "audio/x-smd";

                    break;

                // .smi and .smil share 'application/smil'. Removing either case would make that
                // spelling return null.
                case ".smi":

                    result = "application/smil";

                    break;

                case ".smil":

                    result = "application/smil";

                    break;

                case ".smp":

                    result = "application/studiom";

                    break;

                case ".smz":

                    result = "audio/x-smd";

                    break;

                case ".snd":

                    result = "audio/basic";

                    break;

                case ".snp":

                    result = "application/x-sai-program";

                    break;

                case ".spc":

                    result = "application/x-pkcs7-certificates";

                    break;

                case ".spl":

                    result = "application/futuresplash";

                    break;

                case ".spp":

                    result = "text/xml";

                    break;

                case ".spx":

                    result = "audio/ogg";

                    break;

                // .sdcx is placed after .spx, out of alphabetical order. Order has no effect, and
                // '.sdcx' is matched like any other label.
                case ".sdcx":

                    result = "application/x-sdcx";

                    break;

                case ".src":

                    result = "application/x-wais-source";

                    break;

                case ".ssm":

                    result = "application/streamingmedia";

                    break;

                case ".sst":

                    result = "application/vnd-ms-pki.certstore";

                    break;

                case ".stk":

                    result = "application/hyperstudio";

                    break;

                case ".stl":

                    result = "application/vnd.ms-pki.stl";

                    break;

                case ".stm":

                    result = "text/html";

                    break;

                case ".svf":

                    result = "image/vnd";

                    break;

                // Worked trace: '.svg' returns 'image/svg+xml'. The plus sign is part of the
                // returned string and is not escaped or altered by this method.
                case ".svg":

                    result = "image/svg+xml";

                    break;

                case ".svh":

                    result = "image/svh";

                    break;

                case ".svr":

                    result = "x-world/x-svr";

                    break;

                // .swf, .swfl and the earlier .mfp all return the same flash type. Three separate
                // labels lead to one literal.
                case ".swf":

                    result = "application/x-shockwave-flash";

                    break;

                case ".swfl":

                    result = "application/x-shockwave-flash";

                    break;

                case ".t":

                    result = "application/x-troff";

                    break;

                case ".talk":

                    result = "text/x-speech";

                    break;

                case ".tar":

                    result = "application/x-tar";

                    break;

                case ".tbp":

                    result = "application/x-timbuktu";

                    break;

                case ".tbt":

                    result = "application/x-timbuktu";

                    break;

                case ".tcl":

                    result = "application/x-tcl";

                    break;

                case ".tex":

                    result = "application/x-tex";

                    break;

                case ".texi":

                    result = "application/x-texinfo";

                    break;

                case ".tgz":

                    result = "application/x-tar";

                    break;

                case ".thm":

                    result = "application/vnd.eri.thm";

                    break;

                // .tif and .tiff both return 'image/tiff'. Both spellings must be present, because
                // the shorter is not a prefix match for the longer.
                case ".tif":

                    result = "image/tiff";

                    break;

                case ".tiff":

                    result = "image/tiff";

                    break;

                case ".tki":

                    result = "application/x-tkined";

                    break;

                case ".tkined":

                    result = "application/x-tkined";

                    break;

                case ".toc":

                    result = "application/toc";

                    break;

                case ".toy":

                    result = "image/toy";

                    break;

                // .roff, .t and .tr return the plain troff type. .me and .ms return their own
                // troff variants.
                case ".tr":

                    result = "application/x-troff";

                    break;

                case ".trk":

                    result = "x-lml/x-gps";

                    break;

                case ".trm":

                    result = "application/x-msterminal";

                    break;

                case ".tsi":

                    result = "audio/tsplayer";

                    break;

                case ".tsp":

                    result = "application/dsptype";

                    break;

                case ".tsv":

                    result = "text/tab-separated-values";

                    break;

                case ".ttf":

                    result = "application/octet-stream";

                    break;

                case ".ttz":

                    result = "application/t-time";

                    break;

                // '.txt' returns text/plain, like the source-code labels listed earlier. Each of
                // those is a separate case with the same literal.
                case ".txt":

                    result = "text/plain";

                    break;

                case ".ult":

                    result = "audio/x-mod";

                    break;

                case ".ustar":

                    result = "application/x-ustar";

                    break;

                case ".uu":

                    result = "application/x-uuencode";

                    break;

                case ".vcd":

                    result = "application/x-cdlink";

                    break;

                case ".vcf":

                    result = "text/x-vcard";

                    break;

                case ".vdo":

                    result = "video/vdo";

                    break;

                case ".vib":

                    result = "audio/vib";

                    break;

                // .viv and .vivo share one video type. As elsewhere, both spellings need their own
                // case.
                case ".viv":

                    result = "video/vivo";

                    break;

                case ".vivo":

                    result = "video/vivo";

                    break;

                case ".vmd":

                    result = "application/vocaltec-media-desc";

                    break;

                case ".vmf":

                    result = "application/vocaltec-media-file";

                    break;

                case ".vox":

                    result = "audio/voxware";

                    break;

                case ".vqe":

                    result = "audio/x-twinvq-plugin";

                    break;

                case ".vqf":

                    result = "audio/x-twinvq";

                    break;

                case ".vql":

                    result = "audio/x-twinvq";

                    break;

                case ".vrml":

                    result = "application/x-vrml";

                    break;

                case ".vrt":

                    result = "x-world/x-vrt";

                    break;

                case ".vsd":

                    result = "application/vnd.visio";

                    break;

                // Worked trace: '.wav' returns 'audio/x-wav'. '.WAV' from an upper-case file name
                // would return null unless the caller lower-cases it first.
                case ".wav":

                    result = "audio/x-wav";

                    break;

                case ".wax":

                    result = "audio/x-ms-wax";

                    break;

                case ".wbmp":

                    result = "image/vnd.wap.wbmp";

                    break;

                // .wcm, .wdb, .wks and .wps all return the same works type. They are spread across
                // the w section in alphabetical order.
                case ".wcm":

                    result = "application/vnd.ms-works";

                    break;

                case ".wdb":

                    result = "application/vnd.ms-works";

                    break;

                case ".web":

                    result = "application/vnd.xara";

                    break;

                case ".wi":

                    result = "image/wavelet";

                    break;

                case ".wis":

                    result = "application/x-InstallShield";

                    break;

                case ".wks":

                    result = "application/vnd.ms-works";

                    break;

                case ".wm":

                    result = "video/x-ms-wm";

                    break;

                case ".wma":

                    result = "audio/x-ms-wma";

                    break;

                case ".wmd":

                    result = "application/x-ms-wmd";

                    break;

                case ".wml":

                    result = "text/vnd.wap.wml";

                    break;

                case ".wmlc":

                    result = "application/vnd.wap.wmlc";

                    break;

                case ".wmls":

                    result = "text/vnd.wap.wmlscript";

                    break;

                case ".wmlsc":

                    result = "application/vnd.wap.wmlscriptc";

                    break;

                // .wm, .wmv, .wmx and .wvx each return their own x-ms video type, while .wma and
                // .wax return audio types. Similar labels do not share results automatically.
                case ".wmv":

                    result = "video/x-ms-wmv";

                    break;

                case ".wmx":

                    result = "video/x-ms-wmx";

                    break;

                case ".wmz":

                    result = "application/x-ms-wmz";

                    break;

                case ".wpng":

                    result = "image/x-up-wpng";

                    break;

                case ".wps":

                    result = "application/vnd.ms-works";

                    break;

                case ".wpt":

                    result = "x-lml/x-gps";

                    break;

                case ".wri":

                    result = "application/x-mswrite";

                    break;

                case ".wrl":

                    result = "application/x-world";

                    break;

                case ".wrz":

                    result = "x-world/x-vrml";

                    break;

                // .ws shares its script type with .wmls, and .wsc shares its compiled type with
                // .wmlsc. Short and long labels are paired by identical literals.
                case ".ws":

                    result = "text/vnd.wap.wmlscript";

                    break;

                case ".wsc":

                    result = "application/vnd.wap.wmlscriptc";

                    break;

                case ".wv":

                    result = "video/wavelet";

                    break;

                case ".wvx":

                    result = "video/x-ms-wvx";

                    break;

                case ".wxl":

                    result = "application/x-wxl";

                    break;

                // This label contains a hyphen and returns the same gzip type as .gz. Only the
                // full text '.x-gzip' matches.
                case ".x-gzip":

                    result = "application/x-gzip";

                    break;

                case ".xar":

                    result = "application/vnd.xara";

                    break;

                case ".xbm":

                    result = "image/x-xbitmap";

                    break;

                case ".xdm":

                    result = "application/x-xdma";

                    break;

                case ".xdma":

                    result = "application/x-xdma";

                    break;

                case ".xdw":

                    result = "application/vnd.fujixerox.docuworks";

                    break;

                // .xht, .xhtm and .xhtml all return 'application/xhtml+xml'. Unlike the .htm
                // family, these do not return text/html.
                case ".xht":

                    result = "application/xhtml+xml";

                    break;

                case ".xhtm":

                    result = "application/xhtml+xml";

                    break;

                case ".xhtml":

                    result = "application/xhtml+xml";

                    break;

                // The older spreadsheet type is returned for .xla, .xlc, .xlm, .xls, .xlt and
                // .xlw. The x-suffixed and macro-enabled labels each have their own longer type.
                case ".xla":

                    result = "application/vnd.ms-excel";

                    break;

                case ".xlam":

                    result = "application/vnd.ms-excel.addin.macroEnabled.12";

                    break;

                case ".xlc":

                    result = "application/vnd.ms-excel";

                    break;

                case ".xlm":

                    result = "application/vnd.ms-excel";

                    break;

                case ".xls":

                    result = "application/vnd.ms-excel";

                    break;

                case ".xlsb":

                    result = "application/vnd.ms-excel.sheet.binary.macroEnabled.12";

                    break;

                case ".xlsm":

                    result = "application/vnd.ms-excel.sheet.macroEnabled.12";

                    break;

                // .xlsx returns the Office Open XML spreadsheet type. .xltx returns the matching
                // template type, and .xlsm, .xlsb and .xltm return macro-enabled variants.
                case ".xlsx":

                    result = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

                    break;

                case ".xlt":

                    result = "application/vnd.ms-excel";

                    break;

                case ".xltm":

                    result = "application/vnd.ms-excel.template.macroEnabled.12";

                    break;

                case ".xltx":

                    result = "application/vnd.openxmlformats-officedocument.spreadsheetml.template";

                    break;

                case ".xlw":

                    result = "application/vnd.ms-excel";

                    break;

                // Worked trace: '.xml' returns 'text/xml', the same literal as .dtd, .xsl and the
                // other XML-dialect labels above.
                case ".xml":

                    result = "text/xml";

                    break;

                case ".xpi":

                    result = "application/x-xpinstall";

                    break;

                case ".xpm":

                    result = "image/x-xpixmap";

                    break;

                case ".xsit":

                    result = "text/xml";

                    break;

                case ".xsl":

                    result = "text/xml";

                    break;

                case ".xul":

                    result = "text/xul";

                    break;

                case ".xwd":

                    result = "image/x-xwindowdump";

                    break;

                // Underscores are ordinary characters in a label. '.x_t' matches only with the
                // underscore in place, and '.x-t' or '.xt' returns null.
                case ".x_t":

                    result = "x-world/x-3dmf";

                    break;

                // .xyz returns the same chemical type as .pdb earlier in the table.
                case ".xyz":

                    result = "chemical/x-pdb";

                    break;

                case ".yz1":

                    result = "application/x-yz1";

                    break;

                case ".zac":

                    result = "application/x-zaurus-zac";

                    break;

                // .zip and .nar both return 'application/zip'. This is the last labelled case; any
                // input beyond it goes to default.
                case ".zip":

                    result = "application/zip";

                    break;


                // Every extension not listed ends here. That includes null, empty, upper-case,
                // space-padded and dot-less input. result is left at its initial null.
                default:

                    // C# does not let a switch section fall through past its end, so this break is
                    // required. It leaves result untouched.
                    break;

            }

            // One return after the switch hands back whichever literal was assigned, or null.
            // Every case ends in break, so each path reaches this line with exactly one assignment
            // or none.
            return result;

        }



    }

}
