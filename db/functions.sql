-- QC1 functions: inlist, pxatranqc1, poctpr1, postqc, and NULL-to-default triggers on phqc/ctqc/ctloqc1.
CREATE FUNCTION inlist(p_value text, p_list text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$
  SELECT trim(coalesce(p_value, '')) = ANY (SELECT trim(x) FROM unnest(string_to_array(coalesce(p_list, ''), ',')) x)
$$;

CREATE FUNCTION pxatranqc1(p_mode int, p_ma_dvcs text, p_ngay1 text, p_ngay2 text, p_so_ct text, p_x text)
RETURNS TABLE (tag int, stt_rec_pxa varchar, so_ct_pxa varchar, ln_pxa int, ngay_ct date, ma_dvcs varchar, ma_kh varchar,
  ma_vt varchar, ma_vv varchar, ma_kho varchar, dvt varchar, so_luong numeric) LANGUAGE sql STABLE AS $$
  SELECT 0, h.stt_rec, h.so_ct, d.ln, h.ngay_ct, h.ma_dvcs, h.ma_kh, d.ma_vt, d.ma_vv, d.ma_kho, d.dvt,
    d.so_luong - coalesce(t.sl, 0)
  FROM ph84 h JOIN ct84 d ON d.stt_rec = h.stt_rec
  LEFT JOIN (SELECT q.stt_rec_pxa, q.ln_pxa, sum(q.so_luong_qc) AS sl FROM ctqc q JOIN phqc p ON p.stt_rec = q.stt_rec
    WHERE p.status <> '0' AND q.stt_rec_pxa <> '' AND q.stt_rec <> coalesce(p_x, '') GROUP BY 1, 2) t
    ON t.stt_rec_pxa = d.stt_rec AND t.ln_pxa = d.ln
  WHERE h.status <> '0' AND h.ma_dvcs LIKE '%' || coalesce(p_ma_dvcs, '') || '%'
    AND h.ngay_ct >= coalesce(nullif(p_ngay1, '')::date, h.ngay_ct) AND h.ngay_ct <= coalesce(nullif(p_ngay2, '')::date, h.ngay_ct)
    AND trim(h.so_ct) LIKE '%' || trim(coalesce(p_so_ct, '')) || '%' AND d.so_luong - coalesce(t.sl, 0) > 0
  ORDER BY h.ngay_ct, h.so_ct, d.ln
$$;

CREATE FUNCTION poctpr1(p_ngay1 text, p_ngay2 text, p_ma_dvcs text, p_ma_kh text)
RETURNS TABLE (stt_rec varchar, ln int, so_ct varchar, ngay_ct date, ma_dvcs varchar, ma_kh varchar, ma_vt varchar,
  ten_vt varchar, dvt varchar, he_so numeric, ma_kho varchar, ma_vv varchar, ma_lo varchar, muc_dich_sd varchar,
  loai_vt_xuat varchar, po_khsx varchar, dau_tuan varchar, stt_rec_dh varchar, so_dh varchar, ln_dh int,
  so_luong numeric, so_luong1 numeric) LANGUAGE sql STABLE AS $$
  SELECT d.stt_rec, d.ln, h.so_ct, h.ngay_ct, h.ma_dvcs, h.ma_kh, d.ma_vt, v.ten_vt, d.dvt, d.he_so, d.ma_kho, d.ma_vv,
    d.ma_lo, d.muc_dich_sd, d.loai_vt_xuat, d.po_khsx, d.dau_tuan, d.stt_rec_dh, d.so_dh, d.ln_dh, o.sl,
    round(CASE WHEN d.so_luong1 <> 0 AND d.so_luong <> 0 THEN d.so_luong1 * o.sl / d.so_luong
      ELSE o.sl * coalesce(nullif(d.he_so, 0), 1) END, 4)
  FROM ph77 h JOIN ct77 d ON d.stt_rec = h.stt_rec LEFT JOIN dmvt v ON v.ma_vt = d.ma_vt
  CROSS JOIN LATERAL (SELECT d.so_luong - coalesce((SELECT sum(q.so_luong_qc) FROM ctqc q JOIN phqc p ON p.stt_rec = q.stt_rec
    WHERE p.status <> '0' AND q.stt_rec_pr1 = d.stt_rec AND q.ln_pr1 = d.ln), 0) AS sl) o
  WHERE h.status IN ('1', '2') AND (coalesce(p_ma_dvcs, '') = '' OR h.ma_dvcs = trim(p_ma_dvcs))
    AND (coalesce(p_ma_kh, '') = '' OR h.ma_kh = trim(p_ma_kh))
    AND h.ngay_ct >= coalesce(nullif(p_ngay1, '')::date, h.ngay_ct) AND h.ngay_ct <= coalesce(nullif(p_ngay2, '')::date, h.ngay_ct)
    AND o.sl > 0
  ORDER BY h.ngay_ct, h.so_ct, d.ln
$$;

CREATE FUNCTION postqc(p_stt_rec text) RETURNS boolean LANGUAGE plpgsql AS $$
DECLARE r record;
BEGIN
  FOR r IN SELECT h.so_ct, d.ln, d.so_luong, (SELECT coalesce(sum(q.so_luong_qc), 0) FROM ctqc q JOIN phqc p ON p.stt_rec = q.stt_rec
      WHERE p.status <> '0' AND q.stt_rec_pr1 = d.stt_rec AND q.ln_pr1 = d.ln) AS taken
    FROM ct77 d LEFT JOIN ph77 h ON h.stt_rec = d.stt_rec
    WHERE (d.stt_rec, d.ln) IN (SELECT stt_rec_pr1, ln_pr1 FROM ctqc WHERE stt_rec = p_stt_rec AND stt_rec_pr1 <> '')
  LOOP
    IF r.taken > r.so_luong THEN
      RAISE EXCEPTION 'Số lượng kiểm vượt số lượng phiếu nhập mua % dòng % (% > %) / QC quantity exceeds the purchase receipt line',
        trim(r.so_ct), r.ln, r.taken, r.so_luong;
    END IF;
  END LOOP;
  RETURN true;
END $$;

DO $$
DECLARE t text; b text;
BEGIN
  FOREACH t IN ARRAY ARRAY['phqc', 'ctqc', 'ctloqc1'] LOOP
    SELECT string_agg(format('NEW.%I := coalesce(NEW.%I, %s);', a.attname, a.attname,
        coalesce(pg_get_expr(d.adbin, d.adrelid), y.typdefault)), ' ') INTO b
      FROM pg_attribute a JOIN pg_type y ON y.oid = a.atttypid
      LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
      WHERE a.attrelid = t::regclass AND a.attnum > 0 AND NOT a.attisdropped
        AND coalesce(pg_get_expr(d.adbin, d.adrelid), y.typdefault) IS NOT NULL
        AND a.attnum <> ALL (SELECT unnest(indkey) FROM pg_index WHERE indrelid = a.attrelid AND indisprimary);
    EXECUTE format('CREATE FUNCTION %I() RETURNS trigger LANGUAGE plpgsql AS %L', t || '_defaults', 'BEGIN ' || b || ' RETURN NEW; END');
    EXECUTE format('CREATE TRIGGER %I BEFORE INSERT OR UPDATE ON %I FOR EACH ROW EXECUTE FUNCTION %I()', t || '_defaults', t, t || '_defaults');
  END LOOP;
END $$;
