// Stand-in for a MongoDB server, for tests and the example on this machine; not MongoDB.
//
// It speaks just enough of MongoDB's wire protocol (OP_QUERY for the handshake, OP_MSG for
// commands) for MongoDB.Driver 2.30 to connect to it as a standalone server. All data lives in
// memory (databases -> collections -> arrays of documents) and is lost when it stops.
// Queries, updates and aggregation pipelines are evaluated by the `mingo` package; BSON is
// encoded/decoded by the `bson` package.
//
// Usage: node server.js [port]        (listens on 127.0.0.1, port 27017 by default)
// Set MONGO_STUB_LOG=1 to print every command name received, MONGO_STUB_LOG=2 to print commands whole.
'use strict';

const net = require('net');
const { BSON, EJSON, Long, ObjectId, BSONRegExp } = require('bson');
const mingo = require('mingo');
const { evalExpr } = require('mingo/core');
const { $indexOfBytes } = require('mingo/operators/expression');
const { isEqual, resolve, cloneDeep } = require('mingo/util');

const PORT = Number(process.argv[2]) || 27017;
const LOG = Number(process.env.MONGO_STUB_LOG) || 0;
const MAX_BSON = 16 * 1024 * 1024;
const OP_REPLY = 1, OP_QUERY = 2004, OP_MSG = 2013;

// ---------------------------------------------------------------- BSON <-> JS values
const isPlain = (v) => v !== null && typeof v === 'object' && (v.constructor === Object || !Object.getPrototypeOf(v));

// Regexes arrive as BSONRegExp and become JS RegExp with only the flags JS shares (i, m, s);
// bson's own conversion would turn the 's' flag into a stateful 'g'.
function fromWire(v) {
  if (v instanceof BSONRegExp) return new RegExp(v.pattern, [...v.options].filter((c) => 'ims'.includes(c)).join(''));
  if (Array.isArray(v) || isPlain(v)) for (const k of Object.keys(v)) v[k] = fromWire(v[k]);
  return v;
}

// Copy a value for the wire: RegExp -> BSONRegExp; integers too big for Int32 -> Int64.
function toWire(v) {
  if (v instanceof RegExp) return new BSONRegExp(v.source, [...v.flags].filter((c) => 'ims'.includes(c)).sort().join(''));
  if (typeof v === 'number' && Number.isSafeInteger(v) && (v > 2147483647 || v < -2147483648)) return Long.fromNumber(v);
  if (Array.isArray(v)) return v.map(toWire);
  if (isPlain(v)) return Object.fromEntries(Object.entries(v).map(([k, x]) => [k, toWire(x)]));
  return v;
}

const decode = (buf) => fromWire(BSON.deserialize(buf, { bsonRegExp: true, promoteLongs: true, promoteValues: true }));
const encode = (doc) => BSON.serialize(toWire(doc), { ignoreUndefined: true, checkKeys: false });

// ---------------------------------------------------------------- storage and helpers
const dbs = new Map(); // db name -> Map(collection name -> collection)

const ID_INDEX = { v: 2, key: { _id: 1 }, name: '_id_' };
// A collection: its documents in insertion order, its index specs, and for each unique index a
// Map from the key (as Extended JSON) to the document holding it.
function getColl(db, name, create) {
  if (!dbs.has(db)) dbs.set(db, new Map());
  let c = dbs.get(db).get(name);
  if (!c && create) dbs.get(db).set(name, (c = { docs: [], indexes: [ID_INDEX], keys: new Map([['_id_', new Map()]]) }));
  return c;
}
const docsOf = (db, name) => getColl(db, name, false)?.docs || [];

class CommandError extends Error {
  constructor(code, codeName, msg) { super(msg); this.code = code; this.codeName = codeName; }
}
const fail = (code, codeName, msg) => { throw new CommandError(code, codeName, msg); };

// Expression operators the driver's LINQ provider emits that mingo lacks.
const extraOperators = mingo.Context.init({
  expression: {
    $indexOfCP: $indexOfBytes, // JS string indices; equal to code points outside the astral planes
    $toObjectId: (obj, expr, opts) => {
      const v = evalExpr(obj, expr, opts);
      return v === null || v === undefined || v instanceof ObjectId ? v ?? null : new ObjectId(v);
    },
  },
});

const mingoOpts = (ctx, cmd, extra) => ({
  context: extraOperators, collation: cmd.collation, variables: cmd.let,
  collectionResolver: (name) => docsOf(ctx.db, name), ...extra,
});
const matcher = (q, opts) => { const query = new mingo.Query(q || {}, opts); return (d) => query.test(d); };
const sortSpec = (s) => { // drop $natural (insertion order is the natural order here)
  if (!s) return null;
  const out = Object.fromEntries(Object.entries(s).filter(([k]) => k !== '$natural'));
  return Object.keys(out).length ? out : null;
};
const sorted = (docs, sort) => (sortSpec(sort) ? mingo.find(docs, {}).sort(sortSpec(sort)).all() : docs);
const withId = ({ _id, ...rest }) => ({ _id: _id === undefined ? new ObjectId() : _id, ...rest }); // _id first

// ---------------------------------------------------------------- unique indexes and document changes
const uniqueIndexes = (c) => c.indexes.filter((i) => i.unique || i.name === '_id_');
function indexKey(idx, doc) {
  const vals = Object.keys(idx.key).map((f) => resolve(doc, f));
  if (idx.sparse && vals.every((v) => v === undefined)) return null;
  return EJSON.stringify(toWire(Object.fromEntries(Object.keys(idx.key).map((f, i) => [f, vals[i] ?? null]))));
}

function checkUnique(ns, c, doc, except) {
  for (const idx of uniqueIndexes(c)) {
    const key = indexKey(idx, doc), holder = key !== null && c.keys.get(idx.name)?.get(key);
    if (holder && holder !== except) fail(11000, 'DuplicateKey', `E11000 duplicate key error collection: ${ns} index: ${idx.name} dup key: ${key}`);
  }
}

// Every change to c.docs goes through here: insert (no old), replace (both), remove (no doc).
function putDoc(c, doc, old) {
  for (const idx of uniqueIndexes(c)) {
    const keys = c.keys.get(idx.name);
    if (old) keys.delete(indexKey(idx, old));
    if (doc && indexKey(idx, doc) !== null) keys.set(indexKey(idx, doc), doc);
  }
  if (old) c.docs.splice(c.docs.indexOf(old), 1, ...(doc ? [doc] : []));
  else c.docs.push(doc);
}

// ---------------------------------------------------------------- cursors
const cursors = new Map(); // id -> { ns, docs }
let nextCursorId = 1;

function takeBatch(docs, max) {
  let size = 0, n = 0;
  while (n < docs.length && n < max) {
    size += BSON.calculateObjectSize(toWire(docs[n]));
    if (n > 0 && size > MAX_BSON - 64 * 1024) break;
    n++;
  }
  return docs.slice(0, n);
}

function cursorReply(ns, docs, batchSize, singleBatch) {
  const batch = takeBatch(docs, batchSize ?? 101);
  let id = 0;
  if (!singleBatch && batch.length < docs.length) cursors.set((id = nextCursorId++), { ns, docs: docs.slice(batch.length) });
  return { cursor: { firstBatch: batch, id: Long.fromNumber(id), ns }, ok: 1 };
}

// ---------------------------------------------------------------- updates
const updateKind = (u) => (Array.isArray(u) ? 'pipeline' : Object.keys(u).some((k) => k[0] === '$') ? 'operators' : 'replacement');

// Equality fields of a query, used as the starting document of an upsert.
function seedFromQuery(q, seed = {}) {
  for (const [k, v] of Object.entries(q || {})) {
    if (k === '$and') v.forEach((sub) => seedFromQuery(sub, seed));
    if (k[0] === '$' || v instanceof RegExp) continue;
    let val = v;
    if (isPlain(v) && Object.keys(v).some((x) => x[0] === '$')) { if (!('$eq' in v)) continue; val = v.$eq; }
    const parts = k.split('.');
    let o = seed;
    parts.slice(0, -1).forEach((p) => { o = isPlain(o[p]) ? o[p] : (o[p] = {}); });
    o[parts[parts.length - 1]] = cloneDeep(val);
  }
  return seed;
}

function transform(ctx, doc, u, q, arrayFilters, inserting) {
  const kind = updateKind(u);
  if (kind === 'replacement') return { _id: doc._id, ...u };
  if (kind === 'pipeline') return mingo.aggregate([cloneDeep(doc)], u, mingoOpts(ctx, {}))[0];
  const ops = { ...u };
  if (inserting && ops.$setOnInsert) ops.$set = { ...ops.$set, ...ops.$setOnInsert };
  delete ops.$setOnInsert;
  const copy = cloneDeep(doc);
  if (Object.keys(ops).length) mingo.update(copy, ops, arrayFilters || [], inserting ? undefined : q, { queryOptions: mingoOpts(ctx, {}) });
  return copy;
}

// Apply one update statement to collection c. Returns counts plus the first document before/after.
function applyUpdate(ctx, ns, c, q, u, { multi, upsert, arrayFilters, sort, collation }) {
  if (multi && updateKind(u) === 'replacement') fail(9, 'FailedToParse', 'multi update is not supported for replacement-style update');
  let targets = sorted(c.docs.filter(matcher(q, mingoOpts(ctx, { collation }))), sort);
  if (!multi) targets = targets.slice(0, 1);
  const res = { n: targets.length, nModified: 0, before: targets[0] ?? null, after: targets[0] ?? null };
  for (const doc of targets) {
    const next = transform(ctx, doc, u, q, arrayFilters, false);
    if (!isEqual(next._id, doc._id)) fail(66, 'ImmutableField', "Performing an update on the path '_id' would modify the immutable field '_id'");
    if (doc === res.before) res.after = next;
    if (isEqual(next, doc)) continue;
    checkUnique(ns, c, next, doc);
    putDoc(c, next, doc);
    res.nModified++;
  }
  if (!targets.length && upsert) {
    const seed = seedFromQuery(q);
    let doc = transform(ctx, seed, u, q, arrayFilters, true);
    if (doc._id === undefined && seed._id !== undefined) doc._id = seed._id;
    doc = withId(doc);
    checkUnique(ns, c, doc);
    putDoc(c, doc);
    Object.assign(res, { n: 1, upsertedId: doc._id, after: doc });
  }
  return res;
}

// Runs statements one by one, collecting write errors as the server does (stop on first if ordered).
function eachWrite(cmd, items, fn) {
  const writeErrors = [];
  items.forEach((item, index) => {
    if (writeErrors.length && cmd.ordered !== false) return;
    try { fn(item, index); } catch (e) { writeErrors.push({ index, code: e.code || 2, errmsg: e.message }); }
  });
  return writeErrors.length ? { writeErrors } : {};
}

// ---------------------------------------------------------------- commands
function hello(ctx, cmd) {
  return {
    helloOk: true, ismaster: true, isWritablePrimary: true, maxBsonObjectSize: MAX_BSON,
    maxMessageSizeBytes: 48000000, maxWriteBatchSize: 100000, localTime: new Date(),
    logicalSessionTimeoutMinutes: 30, connectionId: ctx.conn.id, minWireVersion: 0, maxWireVersion: 17,
    readOnly: false, ok: 1,
  };
}

const commands = {
  hello, isMaster: hello, ismaster: hello,
  buildInfo: () => ({ version: '6.0.0', gitVersion: 'stub', versionArray: [6, 0, 0, 0], bits: 64, maxBsonObjectSize: MAX_BSON, ok: 1 }),
  ping: () => ({ ok: 1 }),
  endSessions: () => ({ ok: 1 }),
  getLastError: () => ({ n: 0, err: null, ok: 1 }),

  listDatabases: () => ({
    databases: [...dbs].filter(([, colls]) => colls.size).map(([name]) => ({ name, sizeOnDisk: 0, empty: false })),
    totalSize: 0, ok: 1,
  }),
  listCollections(ctx, cmd) {
    const all = [...(dbs.get(ctx.db) || [])].map(([name]) => ({ name, type: 'collection', options: {}, info: { readOnly: false }, idIndex: ID_INDEX }));
    return cursorReply(`${ctx.db}.$cmd.listCollections`, all.filter(matcher(cmd.filter)), cmd.cursor?.batchSize);
  },
  create(ctx, cmd) {
    if (getColl(ctx.db, cmd.create)) fail(48, 'NamespaceExists', `Collection ${ctx.db}.${cmd.create} already exists.`);
    getColl(ctx.db, cmd.create, true);
    return { ok: 1 };
  },
  drop(ctx, cmd) {
    const c = getColl(ctx.db, cmd.drop);
    if (!c) fail(26, 'NamespaceNotFound', 'ns not found');
    dbs.get(ctx.db).delete(cmd.drop);
    return { ns: `${ctx.db}.${cmd.drop}`, nIndexesWas: c.indexes.length, ok: 1 };
  },
  dropDatabase(ctx) { dbs.delete(ctx.db); return { dropped: ctx.db, ok: 1 }; },

  listIndexes(ctx, cmd) {
    const c = getColl(ctx.db, cmd.listIndexes) || fail(26, 'NamespaceNotFound', `ns does not exist: ${ctx.db}.${cmd.listIndexes}`);
    return cursorReply(`${ctx.db}.${cmd.listIndexes}`, c.indexes, cmd.cursor?.batchSize);
  },
  createIndexes(ctx, cmd) {
    const ns = `${ctx.db}.${cmd.createIndexes}`;
    const created = !getColl(ctx.db, cmd.createIndexes);
    const c = getColl(ctx.db, cmd.createIndexes, true);
    const before = c.indexes.length;
    for (const spec of cmd.indexes || []) {
      if (c.indexes.some((i) => i.name === spec.name)) continue;
      const idx = { v: 2, ...spec };
      if (idx.unique) {
        const keys = new Map();
        for (const d of c.docs) {
          const key = indexKey(idx, d);
          if (key !== null && keys.has(key)) fail(11000, 'DuplicateKey', `E11000 duplicate key error collection: ${ns} index: ${idx.name} dup key: ${key}`);
          if (key !== null) keys.set(key, d);
        }
        c.keys.set(idx.name, keys);
      }
      c.indexes.push(idx);
    }
    return { createdCollectionAutomatically: created, numIndexesBefore: before, numIndexesAfter: c.indexes.length, ok: 1 };
  },
  dropIndexes(ctx, cmd) {
    const c = getColl(ctx.db, cmd.dropIndexes) || fail(26, 'NamespaceNotFound', 'ns not found');
    const was = c.indexes.length, which = cmd.index;
    const drop = (i) => i.name !== '_id_' && (which === '*' || i.name === which || (Array.isArray(which) && which.includes(i.name)) || (isPlain(which) && isEqual(i.key, which)));
    c.indexes.filter(drop).forEach((i) => c.keys.delete(i.name));
    c.indexes = c.indexes.filter((i) => !drop(i));
    return { nIndexesWas: was, ok: 1 };
  },

  find(ctx, cmd) {
    let limit = cmd.limit || 0, single = !!cmd.singleBatch;
    if (limit < 0) { limit = -limit; single = true; }
    let cur = new mingo.Query(cmd.filter || {}, mingoOpts(ctx, cmd)).find(docsOf(ctx.db, cmd.find), cmd.projection || undefined);
    if (sortSpec(cmd.sort)) cur = cur.sort(sortSpec(cmd.sort));
    if (cmd.skip) cur = cur.skip(cmd.skip);
    if (limit) cur = cur.limit(limit);
    const docs = cur.all();
    return cursorReply(`${ctx.db}.${cmd.find}`, docs, cmd.batchSize ?? 101, single);
  },
  getMore(ctx, cmd) {
    const id = Number(cmd.getMore);
    const cur = cursors.get(id) || fail(43, 'CursorNotFound', `cursor id ${id} not found`);
    const batch = takeBatch(cur.docs, cmd.batchSize || Infinity);
    cur.docs = cur.docs.slice(batch.length);
    if (!cur.docs.length) cursors.delete(id);
    return { cursor: { nextBatch: batch, id: Long.fromNumber(cur.docs.length ? id : 0), ns: cur.ns }, ok: 1 };
  },
  killCursors(ctx, cmd) {
    const ids = (cmd.cursors || []).map(Number);
    const killed = ids.filter((id) => cursors.delete(id));
    return { cursorsKilled: killed.map((i) => Long.fromNumber(i)), cursorsNotFound: ids.filter((i) => !killed.includes(i)).map((i) => Long.fromNumber(i)), cursorsAlive: [], cursorsUnknown: [], ok: 1 };
  },
  aggregate(ctx, cmd) {
    const pipeline = cmd.pipeline || [];
    if (pipeline.some((s) => '$out' in s || '$merge' in s)) fail(115, 'CommandNotSupported', '$out and $merge are not supported by this stand-in');
    const isColl = typeof cmd.aggregate === 'string';
    const out = mingo.aggregate(isColl ? docsOf(ctx.db, cmd.aggregate) : [], pipeline,
      mingoOpts(ctx, cmd, { processingMode: mingo.ProcessingMode.CLONE_INPUT }));
    return cursorReply(isColl ? `${ctx.db}.${cmd.aggregate}` : `${ctx.db}.$cmd.aggregate`, out, cmd.cursor?.batchSize);
  },
  count(ctx, cmd) {
    let n = docsOf(ctx.db, cmd.count).filter(matcher(cmd.query, mingoOpts(ctx, cmd))).length;
    n = Math.max(0, n - (cmd.skip || 0));
    if (cmd.limit) n = Math.min(n, Math.abs(cmd.limit));
    return { n, ok: 1 };
  },
  distinct(ctx, cmd) {
    const valuesAt = (v, parts) => {
      if (!parts.length) return Array.isArray(v) ? v : v === undefined ? [] : [v];
      if (Array.isArray(v)) return /^\d+$/.test(parts[0]) ? valuesAt(v[parts[0]], parts.slice(1)) : v.flatMap((x) => valuesAt(x, parts));
      return isPlain(v) ? valuesAt(v[parts[0]], parts.slice(1)) : [];
    };
    const values = [];
    for (const d of docsOf(ctx.db, cmd.distinct).filter(matcher(cmd.query, mingoOpts(ctx, cmd)))) {
      for (const v of valuesAt(d, cmd.key.split('.'))) if (!values.some((x) => isEqual(x, v))) values.push(v);
    }
    return { values, ok: 1 };
  },

  insert(ctx, cmd) {
    const ns = `${ctx.db}.${cmd.insert}`, c = getColl(ctx.db, cmd.insert, true);
    let n = 0;
    const errs = eachWrite(cmd, cmd.documents || [], (doc) => {
      doc = withId(doc);
      checkUnique(ns, c, doc);
      putDoc(c, doc);
      n++;
    });
    return { n, ...errs, ok: 1 };
  },
  update(ctx, cmd) {
    const ns = `${ctx.db}.${cmd.update}`, c = getColl(ctx.db, cmd.update, true);
    let n = 0, nModified = 0;
    const upserted = [];
    const errs = eachWrite(cmd, cmd.updates || [], (s, index) => {
      const r = applyUpdate(ctx, ns, c, s.q, s.u, s);
      n += r.n; nModified += r.nModified;
      if (r.upsertedId !== undefined) upserted.push({ index, _id: r.upsertedId });
    });
    return { n, nModified, ...(upserted.length && { upserted }), ...errs, ok: 1 };
  },
  delete(ctx, cmd) {
    const c = getColl(ctx.db, cmd.delete);
    let n = 0;
    const errs = eachWrite(cmd, cmd.deletes || [], (s) => {
      if (!c) return;
      let hits = c.docs.filter(matcher(s.q, mingoOpts(ctx, s)));
      if (s.limit === 1) hits = hits.slice(0, 1);
      hits.forEach((d) => putDoc(c, null, d));
      n += hits.length;
    });
    return { n, ...errs, ok: 1 };
  },
  findAndModify(ctx, cmd) {
    const ns = `${ctx.db}.${cmd.findAndModify}`, c = getColl(ctx.db, cmd.findAndModify, true);
    let value, lastErrorObject;
    if (cmd.remove) {
      value = sorted(c.docs.filter(matcher(cmd.query, mingoOpts(ctx, cmd))), cmd.sort)[0] ?? null;
      if (value) putDoc(c, null, value);
      lastErrorObject = { n: value ? 1 : 0 };
    } else {
      const r = applyUpdate(ctx, ns, c, cmd.query || {}, cmd.update || {}, { ...cmd, multi: false });
      value = cmd.new ? r.after : r.upsertedId !== undefined ? null : r.before;
      lastErrorObject = { n: r.n, updatedExisting: r.n > 0 && r.upsertedId === undefined, ...(r.upsertedId !== undefined && { upserted: r.upsertedId }) };
    }
    if (value && cmd.fields) value = mingo.find([value], {}, cmd.fields, mingoOpts(ctx, {})).all()[0];
    return { lastErrorObject, value, ok: 1 };
  },
};

function runCommand(db, cmd, conn) {
  const name = Object.keys(cmd)[0];
  if (LOG) console.log(`[${conn.id}] ${db}.${name}`, LOG > 1 ? EJSON.stringify(cmd) : '');
  try {
    const fn = Object.prototype.hasOwnProperty.call(commands, name) ? commands[name] : null;
    if (!fn) fail(59, 'CommandNotFound', `no such command: '${name}'`);
    return fn({ db, conn }, cmd);
  } catch (e) {
    if (LOG || !(e instanceof CommandError)) console.error(`[${conn.id}] ${name} failed:`, e.message);
    return { ok: 0, errmsg: e.message, code: e.code || 2, codeName: e.codeName || 'BadValue' };
  }
}

// ---------------------------------------------------------------- wire protocol
let nextRequestId = 1;

function frame(responseTo, opCode, body) {
  const header = Buffer.alloc(16);
  header.writeInt32LE(16 + body.length, 0);
  header.writeInt32LE(nextRequestId++, 4);
  header.writeInt32LE(responseTo, 8);
  header.writeInt32LE(opCode, 12);
  return Buffer.concat([header, body]);
}

function cstring(buf, pos) { const end = buf.indexOf(0, pos); return [buf.toString('utf8', pos, end), end + 1]; }

function handleMessage(sock, msg, conn) {
  const requestId = msg.readInt32LE(4), opCode = msg.readInt32LE(12);
  if (opCode === OP_MSG) {
    const flags = msg.readUInt32LE(16);
    const end = msg.length - (flags & 1 ? 4 : 0); // skip the CRC-32C checksum if present
    let pos = 20, body = {};
    const sequences = {};
    while (pos < end) {
      const kind = msg[pos++], len = msg.readInt32LE(pos);
      if (kind === 0) body = decode(msg.subarray(pos, pos + len));
      else if (kind === 1) {
        let [id, p] = cstring(msg, pos + 4);
        const docs = (sequences[id] = []);
        for (; p < pos + len; p += msg.readInt32LE(p)) docs.push(decode(msg.subarray(p, p + msg.readInt32LE(p))));
      } else throw new Error(`unknown OP_MSG section kind ${kind}`);
      pos += len;
    }
    const reply = runCommand(body.$db || 'admin', Object.assign(body, sequences), conn);
    if (flags & 2) return; // moreToCome: the client expects no answer
    const doc = encode(reply);
    sock.write(frame(requestId, OP_MSG, Buffer.concat([Buffer.from([0, 0, 0, 0, 0]), doc])));
  } else if (opCode === OP_QUERY) {
    let [ns, pos] = cstring(msg, 20);
    pos += 8; // numberToSkip, numberToReturn
    let query = decode(msg.subarray(pos, pos + msg.readInt32LE(pos)));
    if (query.$query) query = query.$query;
    const dot = ns.indexOf('.');
    const reply = ns.slice(dot + 1) === '$cmd'
      ? runCommand(ns.slice(0, dot), query, conn)
      : { $err: 'OP_QUERY is only supported for commands', code: 352, ok: 0 };
    const head = Buffer.alloc(20); // responseFlags, cursorID (8), startingFrom, numberReturned
    head.writeInt32LE(1, 16);
    sock.write(frame(requestId, OP_REPLY, Buffer.concat([head, encode(reply)])));
  } else {
    throw new Error(`unsupported opcode ${opCode}`);
  }
}

let nextConnId = 1;
const server = net.createServer((sock) => {
  const conn = { id: nextConnId++ };
  let pending = Buffer.alloc(0);
  sock.on('data', (chunk) => {
    pending = Buffer.concat([pending, chunk]);
    try {
      while (pending.length >= 4 && pending.length >= pending.readInt32LE(0)) {
        const len = pending.readInt32LE(0);
        handleMessage(sock, pending.subarray(0, len), conn);
        pending = pending.subarray(len);
      }
    } catch (e) {
      console.error(`[${conn.id}] closing connection: ${e.message}`);
      sock.destroy();
    }
  });
  sock.on('error', () => {});
});

server.listen(PORT, '127.0.0.1', () => console.log(`mongo stand-in listening on 127.0.0.1:${PORT}`));
for (const sig of ['SIGINT', 'SIGTERM']) process.on(sig, () => process.exit(0));
